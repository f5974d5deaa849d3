/*
 * Holds script strings as a plain string list, with a transaction flag that is fixed at
 * construction and defaults to false.
 */
namespace GarteRen.WF.Controls.SMO
{
    internal class SqlScripts : System.Collections.Generic.List<string>
    {
        internal SqlScripts() : this(false)
        {
        }

        internal SqlScripts(bool useTransaction)
        {
            UseTransaction = useTransaction;
        }

        //properties

        internal bool UseTransaction { get; private set; }
    }
}
