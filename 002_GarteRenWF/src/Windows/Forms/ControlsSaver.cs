/*
 * Records the Enabled flag of every control in a Windows Forms control tree, disables the tree,
 * and later writes the recorded flags back. Disabled first checks that the instance is not
 * disposed and that no earlier snapshot blocks it. It then clears the shared dictionary, fills it
 * through the recursive SaveState walk, and picks one of four recursive ChangeEnabled walks
 * depending on which ignore lists are non-null. RestoreEnabled replays the dictionary and empties
 * it, so a later Disabled can snapshot again. Every walk stops descending at controls whose direct
 * base type is listed in _controlsWithInternalControls. Dispose empties the snapshot and makes
 * most members throw ObjectDisposedException.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.ComponentModel.Design;

namespace GarteRen.WF.Windows.Forms {
    /// <summary> 
    /// Clase para guardar el estado de todos los controles dentro de una colección con el fin de recuperarlos posteriormente 
    /// </summary> 
    public class ControlsSaver : IDisposable {
        /// <summary>
        /// Base types whose instances are treated as leaves: all walks record and change such a
        /// control itself but not its children. Matching is on the control's direct BaseType, so a
        /// class derived from a class derived from UserControl is still descended into.
        /// </summary>
        private List<Type> _controlsWithInternalControls = new List<Type>();
        /// <summary>
        /// Snapshot of each visited control and the Enabled value it had before disabling. It is
        /// shared by SaveState, Disabled and RestoreEnabled, and a non-empty snapshot means
        /// disabled but not yet restored.
        /// </summary>
        private Dictionary<Control, bool> _controls = new Dictionary<Control, bool>();
        /// <summary>
        /// Starts true, so by default a second Disabled call before RestoreEnabled does nothing and
        /// the first snapshot is kept.
        /// </summary>
        private bool _abortDisabled = true;
        public ControlsSaver() {
            // UserControl is the only type registered here, so a UserControl subclass is handled
            // as one unit.
            _controlsWithInternalControls.AddRange(new Type[] { typeof(UserControl) });
        }
		/// <summary>
		/// The finalizer passes false, which reaches only the unmanaged cleanup step and leaves the
		/// dictionary and IsDisposed alone.
		/// </summary>
		~ControlsSaver() {
			Dispose( false );
		}
        /// <summary>
        /// Runs only from Dispose(true), once, before IsDisposed is set.
        /// </summary>
        private void Cleaner() {
            _controls.Clear();
            CleanerUnmanagedCode();
        }
        private void CleanerUnmanagedCode() {
        }
        /// <summary>
        /// Called first by every public member except the IsDisposed and IsRestored getters, so use
        /// after Dispose fails at once.
        /// </summary>
        private void VerifyObjectDisposedException() {
            if (IsDisposed) {
                throw new ObjectDisposedException(this.GetType().FullName);
            }
        }
        /// <summary> 
        /// Metodo que permite grabar el estado de un control
        /// </summary> 
        /// <param name="controls">Controles  a obtener su estado</param> 
        private void SaveState(Control.ControlCollection controls) {
			// Pre-order walk: a parent is recorded before its children, so that is also the order
			// RestoreEnabled replays them in.
			foreach( Control ctrl in controls ) {
				// Add throws ArgumentException if the same control is already a key, so Disabled
				// clears the dictionary before calling this.
				_controls.Add( ctrl, ctrl.Enabled );
				// Example: a Panel is recorded and so are its children, but a control derived
				// straight from UserControl is recorded without its inner controls.
				if( !_controlsWithInternalControls.Contains( ctrl.GetType().BaseType ) ) {
					SaveState( ctrl.Controls );
				}
			}
        }
        /// <summary> 
        /// Metodo que cambia el estado de los controles 
        /// </summary> 
        /// <param name="controls">Controles a cambiar su estado</param> 
        /// <param name="enabled">estado modificado del control</param> 
        private void ChangeEnabled(Control.ControlCollection controls, bool enabled) {
			// Sets every reachable control with no exclusions, following the same descent rule as
			// SaveState.
			foreach( Control ctrl in controls ) {
				ctrl.Enabled = enabled;
				if( !_controlsWithInternalControls.Contains( ctrl.GetType().BaseType ) ) {
					ChangeEnabled( ctrl.Controls, enabled );
				}
			}
        }
        /// <summary> 
        /// Metodo que cambia el estado de los controles con exclusion de excepciones de controles 
        /// </summary> 
        /// <param name="controls">Controles a cambiar su estado</param> 
        /// <param name="enabled">estado modificado del control</param> 
        /// <param name="ignoreControls">Colección de controles que no se le cambiaran su estado</param> 
        private void ChangeEnabled(Control.ControlCollection controls, bool enabled, List<Control> ignoreControls) {
			foreach( Control ctrl in controls ) {
				// Match is by reference. The excluded control keeps its own flag, but the walk
				// still descends into it, so its children are disabled.
				if( !ignoreControls.Contains( ctrl ) ) {
					ctrl.Enabled = enabled;
				}
				// Descent does not depend on the exclusion test, so every ChangeEnabled variant
				// reaches the same controls SaveState recorded.
				if( !_controlsWithInternalControls.Contains( ctrl.GetType().BaseType ) ) {
					ChangeEnabled( ctrl.Controls, enabled, ignoreControls );
				}
			}
        }
        /// <summary> 
        /// Metodo que cambia el estado de los controles con exclusion de excepciones de controles según su tipo 
        /// </summary> 
        /// <param name="controls">Controles a cambiar su estado</param> 
        /// <param name="enabled">estado modificado del control</param> 
        /// <param name="ignoreTypeControls">Colección de tipos de controles que no se le cambiaran su estado</param> 
        private void ChangeEnabled(Control.ControlCollection controls, bool enabled, List<Type> ignoreTypeControls) {
			foreach( Control ctrl in controls ) {
				// Exact type equality, so a subclass of a listed type is not spared. Listing
				// Button does not spare a class derived from Button.
				if( !ignoreTypeControls.Contains( ctrl.GetType() ) ) {
					ctrl.Enabled = enabled;
				}
				if( !_controlsWithInternalControls.Contains( ctrl.GetType().BaseType ) ) {
					ChangeEnabled( ctrl.Controls, enabled, ignoreTypeControls );
				}
			}
        }
        /// <summary> 
        /// Metodo que cambia el estado de los controles con exclusion de excepciones de controles y según su tipo 
        /// </summary> 
        /// <param name="controls">Controles a cambiar su estado</param> 
        /// <param name="enabled">estado modificado del control</param> 
        /// <param name="ignoreControls">Colección de controles que no se le cambiaran su estado</param> 
        /// <param name="ignoreTypeControls">Colección de tipos de controles que no se le cambiaran su estado</param> 
        private void ChangeEnabled(Control.ControlCollection controls, bool enabled, List<Control> ignoreControls, List<Type> ignoreTypeControls) {
			foreach( Control ctrl in controls ) {
				// A control is changed only if it is neither in the instance list nor of a listed
				// exact type.
				if( !ignoreControls.Contains( ctrl ) && !ignoreTypeControls.Contains( ctrl.GetType() ) ) {
					ctrl.Enabled = enabled;
				}
				if( !_controlsWithInternalControls.Contains( ctrl.GetType().BaseType ) ) {
					ChangeEnabled( ctrl.Controls, enabled, ignoreControls, ignoreTypeControls );
				}
			}
        }
        #region [Disabled]
        /// <summary> 
        /// Metodo que guarda el estado de los controles y desactiva la colección de controles 
        /// </summary> 
        /// <param name="controls">Controles a modificar su estado</param> 
        /// <exception cref="System.ArgumentNullException">Lanzado cuando controls es nulo</exception> 
        public void Disabled(Control.ControlCollection controls)
        {
            VerifyObjectDisposedException();
            // Both lists are null here, so the dispatch below takes the plain walk.
            Disabled(controls, (List<Control>)null, (List<Type>)null);
        }
        /// <summary> 
        /// Metodo que guarda el estado de los controles y desactiva la colección de controles 
        /// </summary> 
        /// <param name="controls">Controles a modificar su estado</param> 
        /// <param name="ignoreControls">Colección de controles que no se le cambiaran su estado</param> 
        /// <exception cref="System.ArgumentNullException">Lanzado cuando controls es nulo</exception> 
        public void Disabled(Control.ControlCollection controls, List<Control> ignoreControls)
        {
            VerifyObjectDisposedException();
            Disabled(controls, ignoreControls, (List<Type>)null);
        }
        /// <summary> 
        /// Metodo que guarda el estado de los controles y desactiva la colección de controles 
        /// </summary> 
        /// <param name="controls">Controles a modificar su estado</param> 
        /// <param name="ignoreControls">Colección de controles que no se le cambiaran su estado</param> 
        /// <exception cref="System.ArgumentNullException">Lanzado cuando controls es nulo</exception> 
        public void Disabled(Control.ControlCollection controls, Control[] ignoreControls)
        {
            VerifyObjectDisposedException();
            // Always builds a non-null list, even when the array is null or empty. An empty list
            // still routes to the variant that checks exclusions.
            List<Control> ignoredControls = new List<Control>();
            if (ignoreControls != null && ignoreControls.Length > 0)
            {
                ignoredControls.AddRange(ignoreControls);
            }
            Disabled(controls, ignoredControls, (List<Type>)null);
        }
        /// <summary> 
        /// Metodo que guarda el estado de los controles y desactiva la colección de controles 
        /// </summary> 
        /// <param name="controls">Controles a modificar su estado</param> 
        /// <param name="ignoreTypeControls">Colección de tipos de controles que no se le cambiaran su estado</param> 
        /// <exception cref="System.ArgumentNullException">Lanzado cuando controls es nulo</exception> 
        public void Disabled(Control.ControlCollection controls, List<Type> ignoreTypeControls)
        {
            VerifyObjectDisposedException();
            Disabled(controls, (List<Control>)null, ignoreTypeControls);
        }
        /// <summary> 
        /// Metodo que guarda el estado de los controles y desactiva la colección de controles 
        /// </summary> 
        /// <param name="controls">Controles a modificar su estado</param> 
        /// <param name="ignoreTypeControls">Colección de tipos de controles que no se le cambiaran su estado</param> 
        /// <exception cref="System.ArgumentNullException">Lanzado cuando controls es nulo</exception> 
        public void Disabled(Control.ControlCollection controls, Type[] ignoreTypeControls)
        {
            VerifyObjectDisposedException();
            // Same conversion as the Control[] overload: a null or empty array becomes an empty,
            // non-null List<Type>.
            List<Type> ignoredTypes = new List<Type>();
            if (ignoreTypeControls != null && ignoreTypeControls.Length > 0)
            {
                ignoredTypes.AddRange(ignoreTypeControls);
            }
            Disabled(controls, (List<Control>)null, ignoredTypes);
        }
        /// <summary> 
        /// Metodo que guarda el estado de los controles y desactiva la colección de controles 
        /// </summary> 
        /// <param name="controls">Controles a modificar su estado</param> 
        /// <param name="ignoreControls">Colección de controles que no se le cambiaran su estado</param> 
        /// <param name="ignoreTypeControls">Colección de tipos de controles que no se le cambiaran su estado</param> 
        /// <exception cref="System.ArgumentNullException">Lanzado cuando controls es nulo</exception> 
        public void Disabled(Control.ControlCollection controls, Control[] ignoreControls, Type[] ignoreTypeControls)
        {
            VerifyObjectDisposedException();
            // Both arrays become non-null lists, so this overload always reaches the four-argument
            // ChangeEnabled walk.
            List<Control> ignoredControls = new List<Control>();
            if (ignoreControls != null && ignoreControls.Length > 0)
            {
                ignoredControls.AddRange(ignoreControls);
            }
            List<Type> ignoredTypes = new List<Type>();
            if (ignoreTypeControls != null && ignoreTypeControls.Length > 0)
            {
                ignoredTypes.AddRange(ignoreTypeControls);
            }
            Disabled(controls, ignoredControls, ignoredTypes);
        }
        /// <summary> 
        /// Metodo que guarda el estado de los controles y desactiva la colección de controles 
        /// </summary> 
        /// <param name="controls">Controles a modificar su estado</param> 
        /// <param name="ignoreControls">Colección de controles que no se le cambiaran su estado</param> 
        /// <param name="ignoreTypeControls">Colección de tipos de controles que no se le cambiaran su estado</param> 
        /// <exception cref="System.ArgumentNullException">Lanzado cuando controls es nulo</exception> 
        public void Disabled(Control.ControlCollection controls, List<Control> ignoreControls, List<Type> ignoreTypeControls)
        {
            VerifyObjectDisposedException();
            // Checked before the snapshot is touched, so a null argument leaves any earlier
            // snapshot intact.
            if (controls == null)
            {
                throw new ArgumentNullException("controls");
            }
			// A non-empty snapshot means an earlier Disabled has not been restored. With
			// AbortDisabled false, the code below instead clears and re-records the current flags,
			// which replace the earlier snapshot.
			if( AbortDisabled && _controls.Count > 0 ) {
				return;
			}
            #region [Clean]
            //Limpia la colección de controles 
            _controls.Clear();
            #endregion
            //Guarda el estado de todos los controles 
            SaveState(controls);
            IsRestored = false;
            #region [Diferentes Versiones del Metodo que desactiva los controles segun los argumentos obtenidos]
            // Chooses the walk by null tests alone. For example, passing an ignore-control list
            // with a null type list runs the three-argument ChangeEnabled with the control list.
            if (ignoreTypeControls == null && ignoreControls == null)
            {
                ChangeEnabled(controls, false);
            }
            else
            {
                if (ignoreTypeControls == null)
                {
                    ChangeEnabled(controls, false, ignoreControls);
                }
                else
                {
                    if (ignoreControls == null)
                    {
                        ChangeEnabled(controls, false, ignoreTypeControls);
                    }
                    else
                    {
                        ChangeEnabled(controls, false, ignoreControls, ignoreTypeControls);
                    }
                }
            }
            #endregion
        }
        #endregion
        #region [RestoreState]
        /// <summary> 
        /// Metodo que restaura el estado de los controles 
        /// </summary> 
        public void RestoreEnabled()
        {
            VerifyObjectDisposedException();
            if (!IsRestored)
            {
                // Writes back each recorded value, including for controls that the ignore lists
                // left untouched.
                foreach (KeyValuePair<Control, bool> kvp in _controls)
                {
                    kvp.Key.Enabled = kvp.Value;
                }
                // Emptying the snapshot lets the AbortDisabled check in Disabled pass on the next
                // call.
                _controls.Clear();
                IsRestored = true;
            }
        }
        #endregion
        #region [IsDisposed]
        /// <summary> 
        /// Propiedad que obtiene la indicacion si esta instancia ya fue desechada 
        /// </summary> 
        public bool IsDisposed { get; private set; }
        #endregion
        #region [AbortDisabled]
        /// <summary> 
        /// Propiedad que obtiene o setea la indicacion para abortar la operacion Disabled si previamente fue ejecutada sin restaurar el estado enabled anterior 
        /// </summary> 
        public bool AbortDisabled
        {
            get
            {
                // Throws once disposed, even for a plain read.
                VerifyObjectDisposedException();
                return _abortDisabled;
            }
            set
            {
                VerifyObjectDisposedException();
                _abortDisabled = value;
            }
        }
        #endregion
        #region [IsRestored]
        /// <summary> 
        /// Propiedad de solo lectura que obtiene el valor que determina si el estado de los controles fueron restaurados 
        /// </summary> 
        public bool IsRestored { get; private set; }
        #endregion
        /// <summary>
        /// With disposing true, the IsDisposed guard makes repeated Dispose calls harmless. With
        /// false, only the unmanaged step runs.
        /// </summary>
        private void Dispose(bool disposing)
        {
            if (disposing)
            {
                if (!IsDisposed)
                {
                    this.Cleaner();
                    IsDisposed = true;
                }
            }
            else
            {
                CleanerUnmanagedCode();
            }
        }
        public void Dispose()
        {
			Dispose( true );
			// After an explicit Dispose the finalizer will not run, so Dispose(false) is reached
			// only for instances that were never disposed.
			GC.SuppressFinalize( this );
        }
    }
}
