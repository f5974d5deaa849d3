/*
 * Maps a fixed set of .NET types to members of the CSharpTypes enum and back: system primitives
 * and their nullable forms, single-dimensional arrays of both, System.Data.SqlTypes structures and
 * their arrays, System.Enum and DBNull. The static constructor first caches each Type object and
 * fills one enum-to-Type dictionary. It then derives three more dictionaries from it: Type to
 * enum, full name to Type, and Type to full name. The lookup methods read only these dictionaries,
 * which are never changed after the constructor, so the static constructor is the only place to
 * register a type. GetCSharpType classifies a Type, IsStraightType checks membership, and
 * IsCSharpSqlType tests whether the result falls in the enum's Sql range.
 */
using System;
using System.Collections.Generic;

namespace GarteRen.WF.Controls.Data
{
    #region TypesEx
    /// <summary>
    /// Holds only static state built once by the static constructor. Every public or internal
    /// method reads the four dictionaries.
    /// </summary>
    internal static class TypesEx
    {
        #region CSharp Type
        /// <summary>
        /// Cached Type objects for the non-nullable system types, assigned only in the static
        /// constructor. Each one becomes one entry in every map.
        /// </summary>
        private readonly static Type TypeSystemBoolean;
        private readonly static Type TypeSystemByte;
        private readonly static Type TypeSystemChar;
        private readonly static Type TypeSystemDateTime;
        private readonly static Type TypeSystemDateTimeOffset;
        private readonly static Type TypeSystemDecimal;
        private readonly static Type TypeSystemDouble;
        private readonly static Type TypeSystemGuid;
        private readonly static Type TypeSystemInt16;
        private readonly static Type TypeSystemInt32;
        private readonly static Type TypeSystemInt64;
        private readonly static Type TypeSystemSByte;
        private readonly static Type TypeSystemSingle;
        private readonly static Type TypeSystemString;
        private readonly static Type TypeSystemTimeSpan;
        /// <summary>
        /// Holds typeof(System.TimeZone), the class, not TimeZoneInfo. Because it is a reference
        /// type it has no nullable form, so the Null group below has no TimeZone field while both
        /// array groups do.
        /// </summary>
        private readonly static Type TypeSystemTimeZone;
        private readonly static Type TypeSystemUInt16;
        private readonly static Type TypeSystemUInt32;
        private readonly static Type TypeSystemUInt64;
        /// <summary>
        /// Nullable&lt;T&gt; forms. bool? is a different Type object from bool, so each gets its
        /// own CSharpTypes member and its own map entries.
        /// </summary>
        private readonly static Type TypeSystemNullBoolean;
        private readonly static Type TypeSystemNullByte;
        private readonly static Type TypeSystemNullChar;
        private readonly static Type TypeSystemNullDateTime;
        private readonly static Type TypeSystemNullDateTimeOffset;
        private readonly static Type TypeSystemNullDecimal;
        private readonly static Type TypeSystemNullDouble;
        private readonly static Type TypeSystemNullGuid;
        private readonly static Type TypeSystemNullInt16;
        private readonly static Type TypeSystemNullInt32;
        private readonly static Type TypeSystemNullInt64;
        private readonly static Type TypeSystemNullSByte;
        private readonly static Type TypeSystemNullSingle;
        private readonly static Type TypeSystemNullTimeSpan;
        private readonly static Type TypeSystemNullUInt16;
        private readonly static Type TypeSystemNullUInt32;
        private readonly static Type TypeSystemNullUInt64;
        /// <summary>
        /// Single-dimensional array types of the system types. Only these exact array Types are
        /// recognised; an int[,] or a List&lt;int&gt; finds no entry.
        /// </summary>
        private readonly static Type TypeSystemArrayBoolean;
        private readonly static Type TypeSystemArrayByte;
        private readonly static Type TypeSystemArrayChar;
        private readonly static Type TypeSystemArrayDateTime;
        private readonly static Type TypeSystemArrayDateTimeOffset;
        private readonly static Type TypeSystemArrayDecimal;
        private readonly static Type TypeSystemArrayDouble;
        private readonly static Type TypeSystemArrayGuid;
        private readonly static Type TypeSystemArrayInt16;
        private readonly static Type TypeSystemArrayInt32;
        private readonly static Type TypeSystemArrayInt64;
        private readonly static Type TypeSystemArraySByte;
        private readonly static Type TypeSystemArraySingle;
        private readonly static Type TypeSystemArrayString;
        private readonly static Type TypeSystemArrayTimeSpan;
        private readonly static Type TypeSystemArrayTimeZone;
        private readonly static Type TypeSystemArrayUInt16;
        private readonly static Type TypeSystemArrayUInt32;
        private readonly static Type TypeSystemArrayUInt64;
        /// <summary>
        /// Arrays whose element type is nullable, such as int?[]. These are distinct from both
        /// int[] and int? in every map.
        /// </summary>
        private readonly static Type TypeSystemArrayNullBoolean;
        private readonly static Type TypeSystemArrayNullByte;
        private readonly static Type TypeSystemArrayNullChar;
        private readonly static Type TypeSystemArrayNullDateTime;
        private readonly static Type TypeSystemArrayNullDateTimeOffset;
        private readonly static Type TypeSystemArrayNullDecimal;
        private readonly static Type TypeSystemArrayNullDouble;
        private readonly static Type TypeSystemArrayNullGuid;
        private readonly static Type TypeSystemArrayNullInt16;
        private readonly static Type TypeSystemArrayNullInt32;
        private readonly static Type TypeSystemArrayNullInt64;
        private readonly static Type TypeSystemArrayNullSByte;
        private readonly static Type TypeSystemArrayNullSingle;
        private readonly static Type TypeSystemArrayNullTimeSpan;
        private readonly static Type TypeSystemArrayNullUInt16;
        private readonly static Type TypeSystemArrayNullUInt32;
        private readonly static Type TypeSystemArrayNullUInt64;
        /// <summary>
        /// SqlTypes structures and classes. SqlFileStream may be null at run time, see the static
        /// constructor.
        /// </summary>
        private readonly static Type TypeSqlBinary;
        private readonly static Type TypeSqlBoolean;
        private readonly static Type TypeSqlByte;
        private readonly static Type TypeSqlBytes;
        private readonly static Type TypeSqlChars;
        private readonly static Type TypeSqlDateTime;
        private readonly static Type TypeSqlDecimal;
        private readonly static Type TypeSqlDouble;
        private readonly static Type TypeSqlFileStream;
        private readonly static Type TypeSqlGuid;
        private readonly static Type TypeSqlInt16;
        private readonly static Type TypeSqlInt32;
        private readonly static Type TypeSqlInt64;
        private readonly static Type TypeSqlMoney;
        private readonly static Type TypeSqlSingle;
        private readonly static Type TypeSqlString;
        private readonly static Type TypeSqlXml;
        /// <summary>
        /// Array types of the SqlTypes entries. TypeSqlArrayFileStream is null whenever
        /// TypeSqlFileStream is null.
        /// </summary>
        private readonly static Type TypeSqlArrayBinary;
        private readonly static Type TypeSqlArrayBoolean;
        private readonly static Type TypeSqlArrayByte;
        private readonly static Type TypeSqlArrayBytes;
        private readonly static Type TypeSqlArrayChars;
        private readonly static Type TypeSqlArrayDateTime;
        private readonly static Type TypeSqlArrayDecimal;
        private readonly static Type TypeSqlArrayDouble;
        private readonly static Type TypeSqlArrayFileStream;
        private readonly static Type TypeSqlArrayGuid;
        private readonly static Type TypeSqlArrayInt16;
        private readonly static Type TypeSqlArrayInt32;
        private readonly static Type TypeSqlArrayInt64;
        private readonly static Type TypeSqlArrayMoney;
        private readonly static Type TypeSqlArraySingle;
        private readonly static Type TypeSqlArrayString;
        private readonly static Type TypeSqlArrayXml;
        /// <summary>
        /// The System.Enum base type itself. Concrete enum types are not stored; GetCSharpType
        /// recognises them separately.
        /// </summary>
        private readonly static Type TypeEnum;
        /// <summary>
        /// typeof(System.DBNull), mapped to CSharpTypes.OtherDBNull.
        /// </summary>
        private readonly static Type TypeDBNull;
        #endregion
        #region Key Pair Types
        /// <summary>
        /// Primary map, filled one Add at a time in the static constructor. The other three maps
        /// are copied from it, so a type registered here appears in all four.
        /// </summary>
        private static Dictionary<CSharpTypes, Type> _csharpTypesKeyCSharpType;
        /// <summary>
        /// Reverse of the primary map. It needs each Type to be registered under exactly one enum
        /// member, or the copy loop throws.
        /// </summary>
        private static Dictionary<Type, CSharpTypes> _csharpTypesKeyType;
        /// <summary>
        /// Keyed by Type.FullName. A key must match that exact string, for example "System.Int32[]"
        /// for int[].
        /// </summary>
        private static Dictionary<string, Type> _csharpTypesKeyTypeFullName;
        /// <summary>
        /// Same pairs as the full-name map with key and value swapped, giving a Type's FullName
        /// without calling the property.
        /// </summary>
        private static Dictionary<Type, string> _csharpTypesKeyType2;
        #endregion
        #region Static Constructor
        /// <summary>
        /// Runs once, before the first access to any member of TypesEx. If any Add here throws,
        /// every later use of the class fails with TypeInitializationException, so registrations
        /// must stay unique and non-null.
        /// </summary>
        static TypesEx()
        {
            // The Type fields are assigned before any dictionary is built, because the Add calls
            // below read them.
            TypeSystemBoolean = typeof(bool);
            TypeSystemByte = typeof(System.Byte);
            TypeSystemChar = typeof(char);
            TypeSystemDateTime = typeof(DateTime);
            TypeSystemDateTimeOffset = typeof(DateTimeOffset);
            TypeSystemDecimal = typeof(Decimal);
            TypeSystemDouble = typeof(Double);
            TypeSystemGuid = typeof(Guid);
            TypeSystemInt16 = typeof(Int16);
            TypeSystemInt32 = typeof(Int32);
            TypeSystemInt64 = typeof(Int64);
            TypeSystemSByte = typeof(sbyte);
            TypeSystemSingle = typeof(Single);
            TypeSystemString = typeof(String);
            TypeSystemTimeSpan = typeof(TimeSpan);
            TypeSystemTimeZone = typeof(TimeZone);
            TypeSystemUInt16 = typeof(UInt16);
            TypeSystemUInt32 = typeof(UInt32);
            TypeSystemUInt64 = typeof(UInt64);
            // typeof(bool?) is typeof(Nullable<bool>); its FullName names the generic argument
            // with its assembly, unlike the plain names of the non-nullable types.
            TypeSystemNullBoolean = typeof(bool?);
            TypeSystemNullByte = typeof(byte?);
            TypeSystemNullChar = typeof(char?);
            TypeSystemNullDateTime = typeof(DateTime?);
            TypeSystemNullDateTimeOffset = typeof(DateTimeOffset?);
            TypeSystemNullDecimal = typeof(decimal?);
            TypeSystemNullDouble = typeof(double?);
            TypeSystemNullGuid = typeof(Guid?);
            TypeSystemNullInt16 = typeof(Int16?);
            TypeSystemNullInt32 = typeof(Int32?);
            TypeSystemNullInt64 = typeof(Int64?);
            TypeSystemNullSByte = typeof(sbyte?);
            TypeSystemNullSingle = typeof(Single?);
            TypeSystemNullTimeSpan = typeof(TimeSpan?);
            TypeSystemNullUInt16 = typeof(UInt16?);
            TypeSystemNullUInt32 = typeof(UInt32?);
            TypeSystemNullUInt64 = typeof(UInt64?);
            // typeof(T[]) yields the single-dimensional zero-based array type, the same Type
            // object that MakeArrayType returns for T.
            TypeSystemArrayBoolean = typeof(bool[]);
            TypeSystemArrayByte = typeof(Byte[]);
            TypeSystemArrayChar = typeof(char[]);
            TypeSystemArrayDateTime = typeof(DateTime[]);
            TypeSystemArrayDateTimeOffset = typeof(DateTimeOffset[]);
            TypeSystemArrayDecimal = typeof(Decimal[]);
            TypeSystemArrayDouble = typeof(double[]);
            TypeSystemArrayGuid = typeof(Guid[]);
            TypeSystemArrayInt16 = typeof(Int16[]);
            TypeSystemArrayInt32 = typeof(Int32[]);
            TypeSystemArrayInt64 = typeof(Int64[]);
            TypeSystemArraySByte = typeof(sbyte[]);
            TypeSystemArraySingle = typeof(Single[]);
            TypeSystemArrayString = typeof(string[]);
            TypeSystemArrayTimeSpan = typeof(TimeSpan[]);
            TypeSystemArrayTimeZone = typeof(TimeZone[]);
            TypeSystemArrayUInt16 = typeof(UInt16[]);
            TypeSystemArrayUInt32 = typeof(UInt32[]);
            TypeSystemArrayUInt64 = typeof(UInt64[]);
            // Nullable<bool>[] is the same type as bool?[]; the two spellings give the same Type
            // object.
            TypeSystemArrayNullBoolean = typeof(Nullable<bool>[]);
            TypeSystemArrayNullByte = typeof(byte?[]);
            TypeSystemArrayNullChar = typeof(char?[]);
            TypeSystemArrayNullDateTime = typeof(DateTime?[]);
            TypeSystemArrayNullDateTimeOffset = typeof(DateTimeOffset?[]);
            TypeSystemArrayNullDecimal = typeof(decimal?[]);
            TypeSystemArrayNullDouble = typeof(double?[]);
            TypeSystemArrayNullGuid = typeof(Guid?[]);
            TypeSystemArrayNullInt16 = typeof(Int16?[]);
            TypeSystemArrayNullInt32 = typeof(Int32?[]);
            TypeSystemArrayNullInt64 = typeof(Int64?[]);
            TypeSystemArrayNullSByte = typeof(sbyte?[]);
            TypeSystemArrayNullSingle = typeof(Single?[]);
            TypeSystemArrayNullTimeSpan = typeof(TimeSpan?[]);
            TypeSystemArrayNullUInt16 = typeof(UInt16?[]);
            TypeSystemArrayNullUInt32 = typeof(UInt32?[]);
            TypeSystemArrayNullUInt64 = typeof(UInt64?[]);
            // These come from the assembly that holds System.Data.SqlTypes, the same one the
            // SqlFileStream lookup searches.
            TypeSqlBinary = typeof(System.Data.SqlTypes.SqlBinary);
            TypeSqlBoolean = typeof(System.Data.SqlTypes.SqlBoolean);
            TypeSqlByte = typeof(System.Data.SqlTypes.SqlByte);
            TypeSqlBytes = typeof(System.Data.SqlTypes.SqlBytes);
            TypeSqlChars = typeof(System.Data.SqlTypes.SqlChars);
            TypeSqlDateTime = typeof(System.Data.SqlTypes.SqlDateTime);
            TypeSqlDecimal = typeof(System.Data.SqlTypes.SqlDecimal);
            TypeSqlDouble = typeof(System.Data.SqlTypes.SqlDouble);
            // Looked up by name: a System.Data without SqlFileStream (Mono's) leaves it null, and
            // it stays out of the maps below.
            TypeSqlFileStream = typeof(System.Data.SqlTypes.SqlBinary).Assembly.GetType("System.Data.SqlTypes.SqlFileStream");
            TypeSqlGuid = typeof(System.Data.SqlTypes.SqlGuid);
            TypeSqlInt16 = typeof(System.Data.SqlTypes.SqlInt16);
            TypeSqlInt32 = typeof(System.Data.SqlTypes.SqlInt32);
            TypeSqlInt64 = typeof(System.Data.SqlTypes.SqlInt64);
            TypeSqlMoney = typeof(System.Data.SqlTypes.SqlMoney);
            TypeSqlSingle = typeof(System.Data.SqlTypes.SqlSingle);
            TypeSqlString = typeof(System.Data.SqlTypes.SqlString);
            TypeSqlXml = typeof(System.Data.SqlTypes.SqlXml);
            TypeSqlArrayBinary = typeof(System.Data.SqlTypes.SqlBinary[]);
            TypeSqlArrayBoolean = typeof(System.Data.SqlTypes.SqlBoolean[]);
            TypeSqlArrayByte = typeof(System.Data.SqlTypes.SqlByte[]);
            TypeSqlArrayBytes = typeof(System.Data.SqlTypes.SqlBytes[]);
            TypeSqlArrayChars = typeof(System.Data.SqlTypes.SqlChars[]);
            TypeSqlArrayDateTime = typeof(System.Data.SqlTypes.SqlDateTime[]);
            TypeSqlArrayDecimal = typeof(System.Data.SqlTypes.SqlDecimal[]);
            TypeSqlArrayDouble = typeof(System.Data.SqlTypes.SqlDouble[]);
            // MakeArrayType on the looked-up type gives the same Type as typeof(SqlFileStream[])
            // would. The null-conditional keeps the field null when the element type was not
            // found, instead of throwing.
            TypeSqlArrayFileStream = TypeSqlFileStream?.MakeArrayType();
            TypeSqlArrayGuid = typeof(System.Data.SqlTypes.SqlGuid[]);
            TypeSqlArrayInt16 = typeof(System.Data.SqlTypes.SqlInt16[]);
            TypeSqlArrayInt32 = typeof(System.Data.SqlTypes.SqlInt32[]);
            TypeSqlArrayInt64 = typeof(System.Data.SqlTypes.SqlInt64[]);
            TypeSqlArrayMoney = typeof(System.Data.SqlTypes.SqlMoney[]);
            TypeSqlArraySingle = typeof(System.Data.SqlTypes.SqlSingle[]);
            TypeSqlArrayString = typeof(System.Data.SqlTypes.SqlString[]);
            TypeSqlArrayXml = typeof(System.Data.SqlTypes.SqlXml[]);
            // The abstract base type is stored, not any concrete enum. typeof(System.Enum).IsEnum
            // is false, so this map entry is what classifies the base type itself.
            TypeEnum = typeof(System.Enum);
            TypeDBNull = typeof(System.DBNull);
            // All four maps start empty. The primary one is filled first, and the other three are
            // copied from it by the loops at the end.
            _csharpTypesKeyCSharpType = new Dictionary<CSharpTypes, Type>();
            _csharpTypesKeyType = new Dictionary<Type, CSharpTypes>();
            _csharpTypesKeyTypeFullName = new Dictionary<string, Type>();
            _csharpTypesKeyType2 = new Dictionary<Type, string>();
            // Dictionary.Add throws ArgumentException on a repeated key. Registering the same
            // CSharpTypes member twice therefore breaks type initialisation rather than
            // overwriting the first entry.
            _csharpTypesKeyCSharpType.Add(CSharpTypes.SystemBoolean, TypeSystemBoolean);
            _csharpTypesKeyCSharpType.Add(CSharpTypes.SystemByte, TypeSystemByte);
            _csharpTypesKeyCSharpType.Add(CSharpTypes.SystemChar, TypeSystemChar);
            _csharpTypesKeyCSharpType.Add(CSharpTypes.SystemDateTime, TypeSystemDateTime);
            _csharpTypesKeyCSharpType.Add(CSharpTypes.SystemDateTimeOffset, TypeSystemDateTimeOffset);
            _csharpTypesKeyCSharpType.Add(CSharpTypes.SystemDecimal, TypeSystemDecimal);
            _csharpTypesKeyCSharpType.Add(CSharpTypes.SystemDouble, TypeSystemDouble);
            _csharpTypesKeyCSharpType.Add(CSharpTypes.SystemGuid, TypeSystemGuid);
            _csharpTypesKeyCSharpType.Add(CSharpTypes.SystemInt16, TypeSystemInt16);
            _csharpTypesKeyCSharpType.Add(CSharpTypes.SystemInt32, TypeSystemInt32);
            _csharpTypesKeyCSharpType.Add(CSharpTypes.SystemInt64, TypeSystemInt64);
            _csharpTypesKeyCSharpType.Add(CSharpTypes.SystemSByte, TypeSystemSByte);
            _csharpTypesKeyCSharpType.Add(CSharpTypes.SystemSingle, TypeSystemSingle);
            _csharpTypesKeyCSharpType.Add(CSharpTypes.SystemString, TypeSystemString);
            _csharpTypesKeyCSharpType.Add(CSharpTypes.SystemTimeSpan, TypeSystemTimeSpan);
            _csharpTypesKeyCSharpType.Add(CSharpTypes.SystemTimeZone, TypeSystemTimeZone);
            _csharpTypesKeyCSharpType.Add(CSharpTypes.SystemUInt16, TypeSystemUInt16);
            _csharpTypesKeyCSharpType.Add(CSharpTypes.SystemUInt32, TypeSystemUInt32);
            _csharpTypesKeyCSharpType.Add(CSharpTypes.SystemUInt64, TypeSystemUInt64);
            _csharpTypesKeyCSharpType.Add(CSharpTypes.SystemNullBoolean, TypeSystemNullBoolean);
            _csharpTypesKeyCSharpType.Add(CSharpTypes.SystemNullByte, TypeSystemNullByte);
            _csharpTypesKeyCSharpType.Add(CSharpTypes.SystemNullChar, TypeSystemNullChar);
            _csharpTypesKeyCSharpType.Add(CSharpTypes.SystemNullDateTime, TypeSystemNullDateTime);
            _csharpTypesKeyCSharpType.Add(CSharpTypes.SystemNullDateTimeOffset, TypeSystemNullDateTimeOffset);
            _csharpTypesKeyCSharpType.Add(CSharpTypes.SystemNullDecimal, TypeSystemNullDecimal);
            _csharpTypesKeyCSharpType.Add(CSharpTypes.SystemNullDouble, TypeSystemNullDouble);
            _csharpTypesKeyCSharpType.Add(CSharpTypes.SystemNullGuid, TypeSystemNullGuid);
            _csharpTypesKeyCSharpType.Add(CSharpTypes.SystemNullInt16, TypeSystemNullInt16);
            _csharpTypesKeyCSharpType.Add(CSharpTypes.SystemNullInt32, TypeSystemNullInt32);
            _csharpTypesKeyCSharpType.Add(CSharpTypes.SystemNullInt64, TypeSystemNullInt64);
            _csharpTypesKeyCSharpType.Add(CSharpTypes.SystemNullSByte, TypeSystemNullSByte);
            _csharpTypesKeyCSharpType.Add(CSharpTypes.SystemNullSingle, TypeSystemNullSingle);
            _csharpTypesKeyCSharpType.Add(CSharpTypes.SystemNullTimeSpan, TypeSystemNullTimeSpan);
            _csharpTypesKeyCSharpType.Add(CSharpTypes.SystemNullUInt16, TypeSystemNullUInt16);
            _csharpTypesKeyCSharpType.Add(CSharpTypes.SystemNullUInt32, TypeSystemNullUInt32);
            _csharpTypesKeyCSharpType.Add(CSharpTypes.SystemNullUInt64, TypeSystemNullUInt64);
            _csharpTypesKeyCSharpType.Add(CSharpTypes.SystemArrayBoolean, TypeSystemArrayBoolean);
            _csharpTypesKeyCSharpType.Add(CSharpTypes.SystemArrayByte, TypeSystemArrayByte);
            _csharpTypesKeyCSharpType.Add(CSharpTypes.SystemArrayChar, TypeSystemArrayChar);
            _csharpTypesKeyCSharpType.Add(CSharpTypes.SystemArrayDateTime, TypeSystemArrayDateTime);
            _csharpTypesKeyCSharpType.Add(CSharpTypes.SystemArrayDateTimeOffset, TypeSystemArrayDateTimeOffset);
            _csharpTypesKeyCSharpType.Add(CSharpTypes.SystemArrayDecimal, TypeSystemArrayDecimal);
            _csharpTypesKeyCSharpType.Add(CSharpTypes.SystemArrayDouble, TypeSystemArrayDouble);
            _csharpTypesKeyCSharpType.Add(CSharpTypes.SystemArrayGuid, TypeSystemArrayGuid);
            _csharpTypesKeyCSharpType.Add(CSharpTypes.SystemArrayInt16, TypeSystemArrayInt16);
            _csharpTypesKeyCSharpType.Add(CSharpTypes.SystemArrayInt32, TypeSystemArrayInt32);
            _csharpTypesKeyCSharpType.Add(CSharpTypes.SystemArrayInt64, TypeSystemArrayInt64);
            _csharpTypesKeyCSharpType.Add(CSharpTypes.SystemArraySByte, TypeSystemArraySByte);
            _csharpTypesKeyCSharpType.Add(CSharpTypes.SystemArraySingle, TypeSystemArraySingle);
            _csharpTypesKeyCSharpType.Add(CSharpTypes.SystemArrayString, TypeSystemArrayString);
            _csharpTypesKeyCSharpType.Add(CSharpTypes.SystemArrayTimeSpan, TypeSystemArrayTimeSpan);
            _csharpTypesKeyCSharpType.Add(CSharpTypes.SystemArrayTimeZone, TypeSystemArrayTimeZone);
            _csharpTypesKeyCSharpType.Add(CSharpTypes.SystemArrayUInt16, TypeSystemArrayUInt16);
            _csharpTypesKeyCSharpType.Add(CSharpTypes.SystemArrayUInt32, TypeSystemArrayUInt32);
            _csharpTypesKeyCSharpType.Add(CSharpTypes.SystemArrayUInt64, TypeSystemArrayUInt64);
            _csharpTypesKeyCSharpType.Add(CSharpTypes.SystemArrayNullBoolean, TypeSystemArrayNullBoolean);
            _csharpTypesKeyCSharpType.Add(CSharpTypes.SystemArrayNullByte, TypeSystemArrayNullByte);
            _csharpTypesKeyCSharpType.Add(CSharpTypes.SystemArrayNullChar, TypeSystemArrayNullChar);
            _csharpTypesKeyCSharpType.Add(CSharpTypes.SystemArrayNullDateTime, TypeSystemArrayNullDateTime);
            _csharpTypesKeyCSharpType.Add(CSharpTypes.SystemArrayNullDateTimeOffset, TypeSystemArrayNullDateTimeOffset);
            _csharpTypesKeyCSharpType.Add(CSharpTypes.SystemArrayNullDecimal, TypeSystemArrayNullDecimal);
            _csharpTypesKeyCSharpType.Add(CSharpTypes.SystemArrayNullDouble, TypeSystemArrayNullDouble);
            _csharpTypesKeyCSharpType.Add(CSharpTypes.SystemArrayNullGuid, TypeSystemArrayNullGuid);
            _csharpTypesKeyCSharpType.Add(CSharpTypes.SystemArrayNullInt16, TypeSystemArrayNullInt16);
            _csharpTypesKeyCSharpType.Add(CSharpTypes.SystemArrayNullInt32, TypeSystemArrayNullInt32);
            _csharpTypesKeyCSharpType.Add(CSharpTypes.SystemArrayNullInt64, TypeSystemArrayNullInt64);
            _csharpTypesKeyCSharpType.Add(CSharpTypes.SystemArrayNullSByte, TypeSystemArrayNullSByte);
            _csharpTypesKeyCSharpType.Add(CSharpTypes.SystemArrayNullSingle, TypeSystemArrayNullSingle);
            _csharpTypesKeyCSharpType.Add(CSharpTypes.SystemArrayNullTimeSpan, TypeSystemArrayNullTimeSpan);
            _csharpTypesKeyCSharpType.Add(CSharpTypes.SystemArrayNullUInt16, TypeSystemArrayNullUInt16);
            _csharpTypesKeyCSharpType.Add(CSharpTypes.SystemArrayNullUInt32, TypeSystemArrayNullUInt32);
            _csharpTypesKeyCSharpType.Add(CSharpTypes.SystemArrayNullUInt64, TypeSystemArrayNullUInt64);
            _csharpTypesKeyCSharpType.Add(CSharpTypes.SqlBinary, TypeSqlBinary);
            _csharpTypesKeyCSharpType.Add(CSharpTypes.SqlBoolean, TypeSqlBoolean);
            _csharpTypesKeyCSharpType.Add(CSharpTypes.SqlByte, TypeSqlByte);
            _csharpTypesKeyCSharpType.Add(CSharpTypes.SqlBytes, TypeSqlBytes);
            _csharpTypesKeyCSharpType.Add(CSharpTypes.SqlChars, TypeSqlChars);
            _csharpTypesKeyCSharpType.Add(CSharpTypes.SqlDateTime, TypeSqlDateTime);
            _csharpTypesKeyCSharpType.Add(CSharpTypes.SqlDecimal, TypeSqlDecimal);
            _csharpTypesKeyCSharpType.Add(CSharpTypes.SqlDouble, TypeSqlDouble);
            // Skipping the null case matters beyond this map. A null value would make the
            // reverse-map Add throw ArgumentNullException and the FullName loops throw
            // NullReferenceException. On such a runtime CSharpTypes.SqlFileStream has no entry.
            if (TypeSqlFileStream != null) _csharpTypesKeyCSharpType.Add(CSharpTypes.SqlFileStream, TypeSqlFileStream);
            _csharpTypesKeyCSharpType.Add(CSharpTypes.SqlGuid, TypeSqlGuid);
            _csharpTypesKeyCSharpType.Add(CSharpTypes.SqlInt16, TypeSqlInt16);
            _csharpTypesKeyCSharpType.Add(CSharpTypes.SqlInt32, TypeSqlInt32);
            _csharpTypesKeyCSharpType.Add(CSharpTypes.SqlInt64, TypeSqlInt64);
            _csharpTypesKeyCSharpType.Add(CSharpTypes.SqlMoney, TypeSqlMoney);
            _csharpTypesKeyCSharpType.Add(CSharpTypes.SqlSingle, TypeSqlSingle);
            _csharpTypesKeyCSharpType.Add(CSharpTypes.SqlString, TypeSqlString);
            _csharpTypesKeyCSharpType.Add(CSharpTypes.SqlXml, TypeSqlXml);
            _csharpTypesKeyCSharpType.Add(CSharpTypes.SqlArrayBinary, TypeSqlArrayBinary);
            _csharpTypesKeyCSharpType.Add(CSharpTypes.SqlArrayBoolean, TypeSqlArrayBoolean);
            _csharpTypesKeyCSharpType.Add(CSharpTypes.SqlArrayByte, TypeSqlArrayByte);
            _csharpTypesKeyCSharpType.Add(CSharpTypes.SqlArrayBytes, TypeSqlArrayBytes);
            _csharpTypesKeyCSharpType.Add(CSharpTypes.SqlArrayChars, TypeSqlArrayChars);
            _csharpTypesKeyCSharpType.Add(CSharpTypes.SqlArrayDateTime, TypeSqlArrayDateTime);
            _csharpTypesKeyCSharpType.Add(CSharpTypes.SqlArrayDecimal, TypeSqlArrayDecimal);
            _csharpTypesKeyCSharpType.Add(CSharpTypes.SqlArrayDouble, TypeSqlArrayDouble);
            // Same guard for the array form. Both SqlFileStream members are present together or
            // absent together, since the array type is derived from the element type.
            if (TypeSqlArrayFileStream != null) _csharpTypesKeyCSharpType.Add(CSharpTypes.SqlArrayFileStream, TypeSqlArrayFileStream);
            _csharpTypesKeyCSharpType.Add(CSharpTypes.SqlArrayGuid, TypeSqlArrayGuid);
            _csharpTypesKeyCSharpType.Add(CSharpTypes.SqlArrayInt16, TypeSqlArrayInt16);
            _csharpTypesKeyCSharpType.Add(CSharpTypes.SqlArrayInt32, TypeSqlArrayInt32);
            _csharpTypesKeyCSharpType.Add(CSharpTypes.SqlArrayInt64, TypeSqlArrayInt64);
            _csharpTypesKeyCSharpType.Add(CSharpTypes.SqlArrayMoney, TypeSqlArrayMoney);
            _csharpTypesKeyCSharpType.Add(CSharpTypes.SqlArraySingle, TypeSqlArraySingle);
            _csharpTypesKeyCSharpType.Add(CSharpTypes.SqlArrayString, TypeSqlArrayString);
            _csharpTypesKeyCSharpType.Add(CSharpTypes.SqlArrayXml, TypeSqlArrayXml);
            // The last two entries fall outside the system and Sql groups. GetCSharpType returns
            // OtherEnum for System.Enum through this entry and for concrete enums through the
            // IsEnum check.
            _csharpTypesKeyCSharpType.Add(CSharpTypes.OtherEnum, TypeEnum);
            _csharpTypesKeyCSharpType.Add(CSharpTypes.OtherDBNull, TypeDBNull);
            // Builds Type to enum by swapping each pair. Add throws if two enum members were
            // registered with the same Type object, which the distinct typeof values above avoid.
            foreach (var val in _csharpTypesKeyCSharpType)
            {
                _csharpTypesKeyType.Add(val.Value, val.Key);
            }
            // Keys on FullName. Two registered types with the same FullName would throw here; the
            // registered types all have different full names.
            foreach (var val in _csharpTypesKeyCSharpType)
            {
                _csharpTypesKeyTypeFullName.Add(val.Value.FullName, val.Value);
            }
            // Third copy of the same pairs, so all four maps always hold the same set of types.
            foreach (var val in _csharpTypesKeyCSharpType)
            {
                _csharpTypesKeyType2.Add(val.Value, val.Value.FullName);
            }
        }
        #endregion
        #region IsMatch
        /// <summary>
        /// True only when the exact Type object was registered. typeof(int?) is true, but a
        /// concrete enum such as DayOfWeek is false because only System.Enum is a key. A null
        /// argument makes ContainsKey throw ArgumentNullException.
        /// </summary>
        public static bool IsStraightType(Type typ)
        {
            return _csharpTypesKeyType.ContainsKey(typ);
        }
        #endregion
        #region Get
        /// <summary>
        /// Extension method that classifies a Type in three steps: exact map lookup, then the enum
        /// check, then None. For example, typeof(int?) gives SystemNullInt32, typeof(DayOfWeek)
        /// gives OtherEnum, and typeof(List&lt;int&gt;) gives None. A null Type throws from
        /// ContainsKey instead of returning None.
        /// </summary>
        internal static CSharpTypes GetCSharpType(this Type typ)
        {
            // ContainsKey followed by the indexer looks the key up twice. The map is never changed
            // after construction, so the two calls always agree.
            if (_csharpTypesKeyType.ContainsKey(typ)) { return _csharpTypesKeyType[typ]; }
            // Reached only for types not registered. This catches concrete enum types, which are
            // never keys themselves, and groups them all under OtherEnum.
            if (typ.IsEnum) { return CSharpTypes.OtherEnum; }
            // Any other type, including generic collections, multi-dimensional arrays and user
            // classes, falls through to None.
            return CSharpTypes.None;
        }
        #endregion
        #region IsCSharpSqlType
        /// <summary>
        /// True when the classified type lies in the Sql block of the enum. For example,
        /// typeof(SqlInt32) maps to CSharpTypes.SqlInt32, which lies between SqlBinary and
        /// SqlArrayXml, so the result is true.
        /// </summary>
        internal static bool IsCSharpSqlType(Type typ)
        {
            // Reuses GetCSharpType, so a concrete enum type becomes OtherEnum and an unknown type
            // becomes None before the range test.
            CSharpTypes cst = GetCSharpType(typ);
            // Compares the underlying enum numbers, inclusive at both ends. The result depends on
            // the declaration order of CSharpTypes: any member declared between SqlBinary and
            // SqlArrayXml counts as Sql, whether or not a Type is registered for it. New Sql
            // members must be placed inside that span, and non-Sql members kept out of it.
            return (cst >= CSharpTypes.SqlBinary && cst <= CSharpTypes.SqlArrayXml);
        }
        #endregion
    }
    #endregion
}
