/*
 * Reads and writes the user-defined, summary and document-summary property sets of a COM property
 * set storage, keeping each set as a list of DocProperty with its own code page. LoadProperties
 * opens the storage for one format id, fills the matching list and remembers the storage, so it
 * must succeed before SaveProperties can reopen that storage. GetProperty, AddOrUpdate and Remove
 * only change the in-memory lists and each DocProperty's state flags. SavePropertySetList later
 * turns those flags into deletes and writes, through the ReadProperty and WriteProperty wrappers
 * around the single-item ReadMultiple and WriteMultiple calls.
 */
using GarteRen.WF.Controls.Runtime.InteropServices;
using GarteRen.WF.Controls.Win32;
using System;
using System.Collections.Generic;
using System.Runtime.InteropServices;

namespace GarteRen.WF.Controls.IO.Packaging
{
    internal abstract class PropertiesBase
    {
        /// <summary>
        /// One list per property set, chosen by format id in LoadProperties and SaveProperties;
        /// entries stay in the list after removal so that saving can delete them from storage.
        /// </summary>
        protected List<DocProperty> MUserDefinedProperties = new List<DocProperty>();
        protected List<DocProperty> MSummaryInformationProperties = new List<DocProperty>();
        protected List<DocProperty> MDocSummaryInformationProperties = new List<DocProperty>();

        /// <summary>
        /// Holds the storage passed to the first LoadProperties call that opened a property
        /// storage; SaveProperties opens every set through it, and while it is null SaveProperties
        /// returns false.
        /// </summary>
        protected NativeMethods.IPropertySetStorage MPropertySetStorage;
        protected FileOpenOptions MFlags;
        /// <summary>
        /// Set by LoadProperties; while true, WriteProperty refuses every write, including the code
        /// page written when a set is created.
        /// </summary>
        protected bool MReadOnly;
        /// <summary>
        /// Code pages of the user-defined, summary and document-summary sets, filled by
        /// LoadPropertySetList and handed to SavePropertySetList for the same set.
        /// </summary>
        protected ushort MCodePageUD;
        protected ushort MCodePageSI;
        protected ushort MCodePageDSI;

        protected PropertiesBase()
        {

        }

        /// <summary>
        /// Opens the property storage for fmtid, or creates it when it is missing, writing is
        /// allowed and bit 4 of dwFlags is clear. The result is the HRESULT of the last Open or
        /// Create call, and propertyStorage stays null when neither call yields one.
        /// </summary>
        private int OpenPropertyStorage(NativeMethods.IPropertySetStorage propertySetStorage, ref Guid fmtid, bool readOnly, uint dwFlags, out NativeMethods.IPropertyStorage propertyStorage)
        {
            propertyStorage = null;

            if (propertySetStorage == null)
            {
                return NativeMethods.E_UNEXPECTED;
            }

            int hr = NativeMethods.S_OK;
            uint grfMode;

            // Bit 4 limits the call to opening an existing set; bit 8 selects the create flag and
            // asks for a code page to be written into a newly created set.
            bool openIfExists = (dwFlags & 4u) == 4u;
            bool oreateOnFailtureIfEmpty = (dwFlags & 8u) == 8u;

            // STGM_SHARE_EXCLUSIVE combined with STGM_READ or STGM_READWRITE
            grfMode = readOnly ? 0x10u : 0x12u;

            hr = propertySetStorage.Open(ref fmtid, grfMode, out propertyStorage);

            // A read-only open never creates anything, so a missing set on a read-only load simply
            // leaves propertyStorage null.
            if (hr == NativeMethods.STG_E_FILENOTFOUND && !readOnly && !openIfExists)
            {
                Guid clsid = Guid.Empty;
                hr = propertySetStorage.Create(ref fmtid, ref clsid, oreateOnFailtureIfEmpty ? 2u : 0u, grfMode, out propertyStorage);

                if (NativeMethods.Succeeded(hr) && oreateOnFailtureIfEmpty && propertyStorage != null)
                {
                    Variant codePageVariant;
                    NativeMethods.PROPSPEC ps = new NativeMethods.PROPSPEC();
                    ps.ulKind = NativeMethods.PRSPEC_PROPID;
                    ps.union.propId = NativeMethods.PID_CODEPAGE;

                    // The code page is written only when the new set has none yet; GetACP supplies
                    // the system ANSI code page as a 4-byte integer.
                    if (!ReadProperty(propertyStorage, ps, 0, out codePageVariant))
                    {
                        codePageVariant.VariantType = VarEnum.VT_I4;
                        codePageVariant.lVal = (int)NativeMethods.GetACP();
                        WriteProperty(propertyStorage, ps, 0, ref codePageVariant);
                    }
                }
            }
            return hr;
        }


        /// <summary>
        /// Fills properties from one open property storage and reports the set's code page through
        /// pwCodePage. Entries are fetched one at a time and vector-typed entries are skipped. A
        /// failed read stops the loop and leaves pwCodePage unchanged, but the method still returns
        /// true when no exception occurs; an exception returns false.
        /// </summary>
        private bool LoadPropertySetList(NativeMethods.IPropertyStorage propertyStorage, ref ushort pwCodePage, List<DocProperty> properties)
        {
            if (propertyStorage == null)
            {
                return false;
            }

            NativeMethods.IEnumSTATPROPSTG propertyList = null;
            NativeMethods.STATPROPSTG[] statProps = new NativeMethods.STATPROPSTG[1];
            NativeMethods.PROPSPEC ps = new NativeMethods.PROPSPEC();
            Variant variant = new Variant();
            uint fetched;

            ushort wCodePage = 0;
            bool result = true;

            try
            {
                ps.ulKind = NativeMethods.PRSPEC_PROPID;
                ps.union.propId = NativeMethods.PID_CODEPAGE;

                // The code page is read first so that it can be passed to the reads of all later
                // entries; it stays 0 when the property is missing or is neither VT_I4 nor VT_I2.
                if (ReadProperty(propertyStorage, ps, wCodePage, out variant))
                {
                    if (variant.VariantType == VarEnum.VT_I4 || variant.VariantType == VarEnum.VT_I2)
                    {
                        // Only the low 16 bits are kept, since a code page fits in a ushort.
                        wCodePage = (ushort)NativeMethods.Util.LOWORD(variant.lVal);
                    }
                }
                // Enumerate properties

                propertyStorage.Enum(out propertyList);

                if (propertyList != null)
                {
                    while (result && propertyList.Next(1, statProps, out fetched) == NativeMethods.S_OK)
                    {
                        if ((statProps[0].vt & NativeMethods.tagVT.VT_VECTOR) != NativeMethods.tagVT.VT_VECTOR)
                        {
                            ps.ulKind = NativeMethods.PRSPEC_PROPID;
                            ps.union.propId = statProps[0].propid;
                            result = ReadProperty(propertyStorage, ps, wCodePage, out variant);
                            if (result)
                            {
                                // Loaded entries are created with isNew false, so
                                // SavePropertySetList writes them again only after they have been
                                // modified.
                                DocProperty property = new DocProperty(statProps[0].lpwstrName, ps.union.propId, false, ref variant);

                                if (property != null)
                                {
                                    properties.Add(property);
                                }

                                // Clearing after each entry releases what the read allocated
                                // before the same Variant is reused for the next one.
                                variant.Clear();
                            }
                        }
                    }

                    if (result)
                    {
                        pwCodePage = wCodePage;
                    }
                }
                return true;
            }
            catch
            {
            }
            finally
            {
                // The enumerator is released on every path, including the exception path that
                // returns false.
                if (propertyList != null)
                {
                    Marshal.ReleaseComObject(propertyList);
                }
            }

            return false;
        }

        //http://msdn.microsoft.com/en-us/library/windows/desktop/ee621715.aspx
        //http://msdn.microsoft.com/en-us/library/windows/desktop/ee621711%28v=vs.85%29.aspx
        //http://msdn.microsoft.com/en-us/library/windows/desktop/ee200079%28v=vs.85%29.aspx
        private void SavePropertySetList(NativeMethods.IPropertyStorage propertyStorage, ushort codePage, List<DocProperty> properties, ref uint savedItems)
        {
            if (propertyStorage == null || properties == null)
            {
                return;
            }
            NativeMethods.PROPSPEC propertySpec = new NativeMethods.PROPSPEC();
            savedItems = 0;

            foreach (DocProperty property in properties)
            {
                if (property.IsDisposed)
                {
                    continue;
                }

                if (property.IsRemoved)
                {
                    if (!property.IsNew)
                    {
                        if (property.Name != null)
                        {
                            propertySpec.ulKind = NativeMethods.PRSPEC_LPWSTR;
                            // The BSTR allocated here is freed in the finally block whether or not
                            // DeleteMultiple throws.
                            propertySpec.union.lpwstr = Marshal.StringToBSTR(property.Name);
                        }
                        else
                        {
                            propertySpec.ulKind = NativeMethods.PRSPEC_PROPID;
                            propertySpec.union.propId = property.Id;

                            if (propertySpec.union.propId == 0)
                            {
                                // An unnamed entry with id 0 cannot be addressed, so it is left in
                                // its removed state and not counted.
                                continue;
                            }
                        }


                        try
                        {
                            NativeMethods.PROPSPEC[] propspec = new NativeMethods.PROPSPEC[] { propertySpec };
                            propertyStorage.DeleteMultiple((uint)propspec.Length, propspec);
                            // OnRemoveComplete and the count run only if DeleteMultiple did not
                            // throw; an exception leaves the entry marked as removed.
                            property.OnRemoveComplete();
                            savedItems++;
                        }
                        catch
                        {
                        }
                        finally
                        {
                            if (propertySpec.ulKind == NativeMethods.PRSPEC_LPWSTR)
                            {
                                Marshal.FreeBSTR(propertySpec.union.lpwstr);
                            }
                        }
                    }
                }
                else if (property.IsNew || property.IsModified)
                {
                    Variant variant = property.Value;
                    // A value with VariantType 0 is not written, and the entry keeps its new or
                    // modified state.
                    if (variant.VariantType != 0)
                    {
                        if (property.Name != null)
                        {
                            propertySpec.ulKind = NativeMethods.PRSPEC_LPWSTR;
                            propertySpec.union.lpwstr = Marshal.StringToBSTR(property.Name);
                        }
                        else
                        {
                            propertySpec.ulKind = NativeMethods.PRSPEC_PROPID;
                            propertySpec.union.propId = property.Id;

                            if (propertySpec.union.propId == 0)
                            {
                                continue;
                            }
                        }

                        if (WriteProperty(propertyStorage, propertySpec, codePage, ref variant))
                        {
                            property.OnSaveComplete();
                            savedItems++;
                        }

                        // The name BSTR is freed whether or not the write succeeded, so each pass
                        // through the loop can allocate a fresh one.
                        if (propertySpec.ulKind == NativeMethods.PRSPEC_LPWSTR)
                        {
                            Marshal.FreeBSTR(propertySpec.union.lpwstr);
                        }
                    }
                }
            }
        }

        //http://msdn.microsoft.com/en-us/library/windows/desktop/ee621716.aspx
        private bool ReadProperty(NativeMethods.IPropertyStorage propertyStorage, NativeMethods.PROPSPEC ps, ushort codePage, out Variant variant)
        {
            variant = new Variant();
            if (propertyStorage == null)
            {
                return false;
            }

            try
            {
                NativeMethods.PROPSPEC[] propspec = new NativeMethods.PROPSPEC[] { ps };
                PropVariant[] variants = new PropVariant[propspec.Length];

                if (NativeMethods.Succeeded(propertyStorage.ReadMultiple((uint)propspec.Length, propspec, variants)))
                {
                    variants[0].ToVariant(ref variant);
                    variants[0].Clear();
                    return true;
                }
            }
            catch
            {
            }

            return false;
        }

        //http://msdn.microsoft.com/en-us/library/windows/desktop/ee621737%28v=vs.85%29.aspx
        //http://msdn.microsoft.com/en-us/library/windows/desktop/aa380364%28v=vs.85%29.aspx
        //http://msdn.microsoft.com/en-us/library/windows/desktop/aa380368%28v=vs.85%29.aspx
        //http://msdn.microsoft.com/en-us/library/windows/desktop/aa380050%28v=vs.85%29.aspx
        private bool WriteProperty(NativeMethods.IPropertyStorage propertyStorage, NativeMethods.PROPSPEC spc, ushort codePage, ref Variant variant)
        {
            if (propertyStorage == null || MReadOnly)
            {
                return false;
            }

            PropVariant propVariant = new PropVariant();

            try
            {
                variant.ToPropVariant(ref propVariant);
                NativeMethods.PROPSPEC[] propspec = new NativeMethods.PROPSPEC[] { spc };
                PropVariant[] propVariants = new PropVariant[] { propVariant };
                propertyStorage.WriteMultiple((uint)propspec.Length, propspec, propVariants, spc.ulKind == NativeMethods.PRSPEC_LPWSTR ? 0x2001U : 0U);

                return true;
            }
            catch
            {
            }
            finally
            {
                propVariant.Clear();
            }

            return false;
        }



        /// <summary>
        /// Opens the set named by fmtid and loads it into the matching list and code page field. It
        /// returns false when no storage could be opened. An unknown fmtid throws
        /// NotSupportedException, but only after a storage was opened, and that storage is released
        /// first.
        /// </summary>
        protected bool LoadProperties(NativeMethods.IPropertySetStorage propertySetStorage, ref Guid fmtid, bool isReadOnly, FileOpenOptions dwFlags)
        {
            NativeMethods.IPropertyStorage nps = null;
            bool result = false;

            // Flags and read-only state are stored before opening, because the code page write
            // inside OpenPropertyStorage goes through WriteProperty, which checks MReadOnly.
            MFlags = dwFlags;
            MReadOnly = isReadOnly;
            OpenPropertyStorage(propertySetStorage, ref fmtid, isReadOnly, (uint)dwFlags, out nps);

            if (nps != null)
            {
                if (fmtid == IdGuid.FMTID_UserDefinedProperties)
                {
                    result = LoadPropertySetList(nps, ref MCodePageUD, MUserDefinedProperties);
                }
                else if (fmtid == IdGuid.FMTID_SummaryInformation)
                {
                    result = LoadPropertySetList(nps, ref MCodePageSI, MSummaryInformationProperties);
                }
                else if (fmtid == IdGuid.FMTID_DocSummaryInformation)
                {
                    result = LoadPropertySetList(nps, ref MCodePageDSI, MDocSummaryInformationProperties);
                }
                else
                {
                    Marshal.ReleaseComObject(nps);
                    throw new NotSupportedException("Not supported format identifier.");
                }

                if (MPropertySetStorage == null)
                {
                    MPropertySetStorage = propertySetStorage;
                }

                // The property storage is released after loading; only the property set storage is
                // kept for later saves.
                Marshal.ReleaseComObject(nps);
            }

            return result;
        }


        /// <summary>
        /// Reopens the set for writing with no flag bits, which creates it if it is missing, and
        /// applies pending changes to the matching list. Commit runs only when at least one item
        /// was saved and commitChanges is true. The result is true only when the open or create
        /// succeeded and savedItems is above 0; an unknown fmtid throws after the storage is
        /// released.
        /// </summary>
        protected bool SaveProperties(ref Guid fmtid, bool commitChanges)
        {
            NativeMethods.IPropertyStorage propertyStorage = null;


            uint savedItems = 0;

            int hr = OpenPropertyStorage(MPropertySetStorage, ref fmtid, false, 0, out propertyStorage);

            if (propertyStorage != null)
            {
                if (fmtid == IdGuid.FMTID_UserDefinedProperties)
                {
                    SavePropertySetList(propertyStorage, MCodePageUD, MUserDefinedProperties, ref savedItems);
                }
                else if (fmtid == IdGuid.FMTID_SummaryInformation)
                {
                    SavePropertySetList(propertyStorage, MCodePageSI, MSummaryInformationProperties, ref savedItems);
                }
                else if (fmtid == IdGuid.FMTID_DocSummaryInformation)
                {
                    SavePropertySetList(propertyStorage, MCodePageDSI, MDocSummaryInformationProperties, ref savedItems);
                }
                else
                {
                    if (propertyStorage != null)
                    {
                        Marshal.ReleaseComObject(propertyStorage);
                    }

                    throw new NotSupportedException("Not supported format identifier.");
                }

                if (savedItems != 0 && commitChanges)
                {
                    propertyStorage.Commit(0);
                }

                if (propertyStorage != null)
                {
                    Marshal.ReleaseComObject(propertyStorage);
                }
            }

            if (!NativeMethods.Failed(hr))
            {
                if (savedItems > 0)
                {
                    return true;
                }
                return false;
            }

            return false;
        }

        /// <summary>
        /// Prefers an entry that is neither removed nor disposed. Failing that, it takes a removed
        /// entry with the same name and calls Renew on it, so a lookup undoes a pending removal.
        /// Disposed entries are never returned, and the result is null when nothing matches.
        /// </summary>
        protected DocProperty GetProperty(string propertyName, List<DocProperty> properties)
        {
            DocProperty property = properties.Find(item => item.Name == propertyName && !item.IsRemoved && !item.IsDisposed);

            if (property != null) { return property; }

            property = properties.Find(item => item.Name == propertyName && !item.IsDisposed);

            if (property != null)
            {
                if (property.IsRemoved)
                {
                    property.Renew();
                }

                return property;
            }

            return null;
        }

        /// <summary>
        /// Works like the name lookup but matches on the id; entries loaded with a name can match
        /// as well, because every DocProperty carries an id.
        /// </summary>
        protected DocProperty GetProperty(uint id, List<DocProperty> properties)
        {
            DocProperty property = properties.Find(item => item.Id == id && !item.IsRemoved && !item.IsDisposed);

            if (property != null) { return property; }

            property = properties.Find(item => item.Id == id && !item.IsDisposed);

            if (property != null)
            {
                if (property.IsRemoved)
                {
                    property.Renew();
                }

                return property;
            }

            return null;
        }


        /// <summary>
        /// Copies value into a Variant with CopyFromIndirect and then uses the name-based overload.
        /// </summary>
        protected DocProperty AddOrUpdate(string propertyName, object value, List<DocProperty> properties)
        {
            Variant variant = new Variant();
            variant.CopyFromIndirect(value);

            return AddOrUpdate(propertyName, ref variant, properties);
        }

        /// <summary>
        /// Updates the entry found by GetProperty, which may revive a removed one, or appends a new
        /// entry with id 0 that SavePropertySetList writes by name. If setting the value throws,
        /// the existing entry is marked as removed and null is returned.
        /// </summary>
        protected DocProperty AddOrUpdate(string propertyName, ref Variant value, List<DocProperty> properties)
        {
            DocProperty property = GetProperty(propertyName, properties);

            if (property != null)
            {
                try
                {
                    property.Value = value;
                    return property;
                }
                catch
                {
                    property.Remove();
                }
            }
            else
            {
                try
                {
                    property = new DocProperty(propertyName, 0, true, ref value);
                    properties.Add(property);
                    return property;
                }
                catch
                {
                    if (property != null)
                    {
                        property.Remove();
                    }
                }
            }

            return null;
        }

        /// <summary>
        /// Same as the name-based overload, but a new entry has no name and is written by its id;
        /// an id of 0 makes it unsaveable.
        /// </summary>
        protected DocProperty AddOrUpdate(uint id, ref Variant value, List<DocProperty> properties)
        {
            DocProperty property = GetProperty(id, properties);

            if (property != null)
            {
                try
                {
                    property.Value = value;
                    return property;
                }
                catch
                {
                    property.Remove();
                }
            }
            else
            {
                try
                {
                    property = new DocProperty(null, id, true, ref value);
                    properties.Add(property);
                    return property;
                }
                catch
                {
                    if (property != null)
                    {
                        property.Remove();
                    }
                }
            }

            return null;
        }

        /// <summary>
        /// Only marks the first live entry with this name as removed; the deletion in storage
        /// happens in SavePropertySetList, and a later GetProperty or AddOrUpdate with the same
        /// name can revive it.
        /// </summary>
        protected void Remove(string propertyName, List<DocProperty> properties)
        {
            DocProperty property = properties.Find(item => item.Name == propertyName && !item.IsRemoved && !item.IsDisposed);

            if (property != null)
            {
                property.Remove();
            }
        }

        /// <summary>
        /// Marks the first live entry with this id as removed, with the same deferred deletion as
        /// the name-based overload.
        /// </summary>
        protected void Remove(uint id, List<DocProperty> properties)
        {
            DocProperty property = properties.Find(item => item.Id == id && !item.IsRemoved && !item.IsDisposed);

            if (property != null)
            {
                property.Remove();
            }
        }
    }
}
