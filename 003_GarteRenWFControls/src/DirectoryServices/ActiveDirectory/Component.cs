namespace GarteRen.WF.Controls.DirectoryServices.ActiveDirectory
{
    /// <summary>
    /// One component of a distinguished name, e.g. Name "CN" and Value "Users".
    /// </summary>
    internal struct Component
    {
        public string Name;
        public string Value;
    }
}
