/*
 * Static readonly tokens of T-SQL text: punctuation, bracket quoting, the GO separator, option
 * keywords and whitespace, plus one integer buffer size.
 */
namespace GarteRen.WF.Controls.SMO.Utils
{
    internal class Globals
    {
        public static readonly string comma = ",";
        public static readonly string statementTerminator = ";";
        public static readonly string space = " ";
        public static readonly string commaspace = ", ";
        public static readonly string LParen = "(";
        public static readonly string RParen = ")";
        /// <summary>
        /// Carriage return followed by line feed; HelperCommand.RemoveComments joins batches with
        /// it.
        /// </summary>
        public static readonly string newline = "\r\n";
        public static readonly string tab = "\t";
        public static readonly string percent = "%";
        public static readonly string LBracket = "[";
        public static readonly string RBracket = "]";
        public static readonly string Dot = ".";
        public static readonly string Go = "GO";
        public static readonly string On = "ON";
        public static readonly string Off = "OFF";
        public static readonly string For = "FOR";
        public static readonly string With = "WITH";
        public static readonly string EqualSign = "=";
        /// <summary>
        /// An int starting size of 1024, the only member that is not a string.
        /// </summary>
        public static readonly int INIT_BUFFER_SIZE = 1024;
        #region Instances
        /// <summary>
        /// A single space, the same text as space but held in its own field.
        /// </summary>
        public static readonly string InstanceNameSeparator = " ";
        #endregion
    }
}
