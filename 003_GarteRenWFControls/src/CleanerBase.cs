using System;
using System.ComponentModel;

namespace GarteRen.WF.Controls {
    /// <summary>
    /// A disposable base for the helper objects of the controls: Dispose runs Clean once, and
    /// IsDisposed tells whether it has run.
    /// </summary>
    public abstract class CleanerBase : IDisposable {
        private bool _isDisposed;

        /// <summary>
        /// True after Dispose has run.
        /// </summary>
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public bool IsDisposed {
            get { return _isDisposed; }
        }

        public void Dispose() {
            if (_isDisposed)
                return;
            _isDisposed = true;
            Clean();
            GC.SuppressFinalize(this);
        }

        /// <summary>
        /// Releases the resources of the instance; called once, by Dispose.
        /// </summary>
        protected virtual void Clean() {
        }
    }
}
