using System;

namespace GarteRen.WF.Controls {
    /// <summary>
    /// A disposable base: Dispose runs Cleaner once, and derived classes release their resources
    /// there.
    /// </summary>
    [Serializable]
    internal abstract class ClassBase : IDisposable {
        [NonSerialized]
        private bool _isDisposed;

        /// <summary>
        /// True after Dispose has run.
        /// </summary>
        internal bool IsDisposed {
            get { return _isDisposed; }
        }

        public void Dispose() {
            if (_isDisposed)
                return;
            _isDisposed = true;
            Cleaner();
            GC.SuppressFinalize(this);
        }

        /// <summary>
        /// Releases the resources of the instance; called once, by Dispose.
        /// </summary>
        protected virtual void Cleaner() {
        }
    }
}
