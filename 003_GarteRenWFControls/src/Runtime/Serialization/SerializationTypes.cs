namespace GarteRen.WF.Controls.Runtime.Serialization
{
    /// <summary>
    /// The serializer that Serializer.MapTo copies an object through.
    /// </summary>
    internal enum SerializationTypes
    {
        Binary,
        Xml,
        DataContract,
        DataContractJson,
        NetDataContract
    }
}
