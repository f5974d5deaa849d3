using System.Collections;
using System.Collections.Generic;

namespace GarteRen.WF.Controls.SMO.Utils
{
    /// <summary>
    /// The groups of statements of one change, run in order by CommandBase.ExecuteScripts; each
    /// group runs in a transaction of its own when it asks for one.
    /// </summary>
    internal sealed class ScriptsOrganizer : IEnumerable<SqlScripts>
    {
        private readonly List<SqlScripts> _scripts = new List<SqlScripts>();

        internal ScriptsOrganizer()
        {
            StopExecutingIfError = true;
        }

        /// <summary>
        /// True: a group that fails stops the groups after it.
        /// </summary>
        internal bool StopExecutingIfError { get; set; }

        internal int Count
        {
            get { return _scripts.Count; }
        }

        internal void Add(SqlScripts scripts)
        {
            _scripts.Add(scripts);
        }

        internal void Insert(int index, SqlScripts scripts)
        {
            _scripts.Insert(index, scripts);
        }

        public IEnumerator<SqlScripts> GetEnumerator()
        {
            return _scripts.GetEnumerator();
        }

        IEnumerator IEnumerable.GetEnumerator()
        {
            return GetEnumerator();
        }

        public static implicit operator SqlScripts[](ScriptsOrganizer organizer)
        {
            return organizer == null ? null : organizer._scripts.ToArray();
        }
    }
}
