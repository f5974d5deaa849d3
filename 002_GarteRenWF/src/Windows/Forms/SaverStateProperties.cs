/*
 * Records properties (named by PropertiesNames) of every control in a control tree, sets them to
 * one value for a while (e.g. disables a form's fields during a request) and writes the recorded
 * values back. Like ControlsSaver, which does the same for Enabled alone, the walk records a
 * UserControl but not the controls inside it.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;

namespace GarteRen.WF.Windows.Forms
{
    /// <summary>
    /// The control properties that SaverStateProperties records and sets.
    /// </summary>
    public enum PropertiesNames
    {
        Enabled
    }

    public class SaverStateProperties : IDisposable
    {
        private readonly Dictionary<PropertiesNames, Dictionary<Control, object>> _states = new Dictionary<PropertiesNames, Dictionary<Control, object>>();

        public bool IsDisposed { get; private set; }

        /// <summary>
        /// Records every property of PropertiesNames of the controls in the tree.
        /// </summary>
        public void SaveState(Control.ControlCollection controls)
        {
            foreach (PropertiesNames propertyName in Enum.GetValues(typeof(PropertiesNames)))
            {
                SaveState(controls, propertyName);
            }
        }

        /// <summary>
        /// Records propertyName of the controls in the tree, replacing what was recorded for it
        /// before.
        /// </summary>
        public void SaveState(Control.ControlCollection controls, PropertiesNames propertyName)
        {
            VerifyNotDisposed();
            if (controls == null)
            {
                throw new ArgumentNullException("controls");
            }

            Dictionary<Control, object> state = new Dictionary<Control, object>();
            foreach (Control control in GetControls(controls))
            {
                state[control] = GetProperty(control, propertyName).GetValue(control, null);
            }

            _states[propertyName] = state;
        }

        /// <summary>
        /// Sets propertyName of every control in the tree to value.
        /// </summary>
        public void SetValue<T>(Control.ControlCollection controls, PropertiesNames propertyName, T value)
        {
            SetValue(controls, new Control[0], propertyName, value);
        }

        /// <summary>
        /// Sets propertyName of every control in the tree but those in except to value.
        /// </summary>
        public void SetValue<T>(Control.ControlCollection controls, Control[] except, PropertiesNames propertyName, T value)
        {
            VerifyNotDisposed();
            if (controls == null)
            {
                throw new ArgumentNullException("controls");
            }

            foreach (Control control in GetControls(controls).Where(item => except == null || !except.Contains(item)))
            {
                GetProperty(control, propertyName).SetValue(control, value, null);
            }
        }

        /// <summary>
        /// Writes back every recorded property and forgets it.
        /// </summary>
        public void Restore()
        {
            foreach (PropertiesNames propertyName in _states.Keys.ToArray())
            {
                Restore(propertyName);
            }
        }

        /// <summary>
        /// Writes back the recorded values of propertyName and forgets them; nothing happens when
        /// none are recorded.
        /// </summary>
        public void Restore(PropertiesNames propertyName)
        {
            VerifyNotDisposed();

            Dictionary<Control, object> state;
            if (_states.TryGetValue(propertyName, out state))
            {
                foreach (KeyValuePair<Control, object> item in state.Where(item => !item.Key.IsDisposed))
                {
                    GetProperty(item.Key, propertyName).SetValue(item.Key, item.Value, null);
                }

                _states.Remove(propertyName);
            }
        }

        public void Dispose()
        {
            if (!IsDisposed)
            {
                _states.Clear();
                IsDisposed = true;
            }
        }

        /// <summary>
        /// The controls of the tree, parents before their children.
        /// </summary>
        private static IEnumerable<Control> GetControls(Control.ControlCollection controls)
        {
            foreach (Control control in controls)
            {
                yield return control;

                if (!(control is UserControl))
                {
                    foreach (Control child in GetControls(control.Controls))
                    {
                        yield return child;
                    }
                }
            }
        }

        private static PropertyInfo GetProperty(Control control, PropertiesNames propertyName)
        {
            return control.GetType().GetProperty(propertyName.ToString(), BindingFlags.Instance | BindingFlags.Public);
        }

        private void VerifyNotDisposed()
        {
            if (IsDisposed)
            {
                throw new ObjectDisposedException(GetType().FullName);
            }
        }
    }
}
