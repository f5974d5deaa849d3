/*
 * Opens a document file as a structured storage, falling back to read-only or property-set-only
 * opens when needed. It then hands the resulting property set storage to summary and custom
 * property collections, which are created lazily on first access. Open must come first, because
 * the collection getters load from whatever storage is held at that moment. Save writes both
 * loaded collections and commits the root storage. Close or Dispose disposes the collections,
 * releases the native objects, and resets Options and IsReadyOnly.
 */
using System;
using GarteRen.WF.Controls.Win32;

namespace GarteRen.WF.Controls.IO.Packaging
{
    internal class DocumentProperties : IDisposable
    {
		private NativeMethods.IStorage _storage;
		private NativeMethods.IPropertySetStorage _propertySetStorage;

		private SummaryProperties _summaryProperties;
		private CustomProperties _customProperties;

        ~DocumentProperties()
        {
        }

        public DocumentProperties()
        {
            // Default options apply to the two-argument Open overload until a three-argument call
            // replaces them.
            Options = FileOpenOptions.Default;
        }

        private void Cleaner()
        {
            this.Close(false);
        }
        public void Dispose()
        {
            if (this.IsDisposed == false)
            {
                //
                //  Ensure cleaned
                //
                this.Cleaner();

                //
                //  Dispose has been called.
                //
                this.IsDisposed = true;

                //
                //  No need for garbage collection since all done
                //
                GC.SuppressFinalize(this);
            }
        }

        public bool Open(string filePath, bool readOnly)
        {
            return this.Open(filePath, readOnly, this.Options);
        }

        public bool Open(string filePath, bool readOnly, FileOpenOptions options)
        {
            FilePath = filePath;
            // IsReadyOnly may later flip to true inside this method when write access is refused
            // and the fallback option is set, so callers should read it after Open returns.
            IsReadyOnly = readOnly;
            Options = options;

            // Starting at a failing value sends files that are not structured storage straight to
            // the property-set-only path below.
            Int32 hr = -1;
            // Both modes request exclusive sharing; only the read or read-write bit differs.
            UInt32 grfMode = (UInt32)(this.IsReadyOnly
                            ? (int)NativeMethods.OLE32.StorageAccessRights.STGM_READ | (int)NativeMethods.OLE32.StorageAccessRights.STGM_SHARE_EXCLUSIVE
                            : (int)NativeMethods.OLE32.StorageAccessRights.STGM_READWRITE | (int)NativeMethods.OLE32.StorageAccessRights.STGM_SHARE_EXCLUSIVE);

            //
            //	STGFMT_ANY      0x00000000  Stgfmt_any indicates the storage should determine format.
            //	STGFMT_DOCFILE  0x00000005  Stgfmt_docfile indicates the storage is a compound file.
            //	STGFMT_DOCUMENT 0x00000008  Stgfmt_document indicates the storage is an Exchange document.
            //	STGFMT_FILE     0x00000003  Stgfmt_file indicates the storage represents a file.
            //
            //	STGFMT_FILE to indicate that the STGM_DIRECT or STGM_TRANSACTED flag must be used when creating the object
            //  by StgOpenStorage or StgCreateDocfile
            //
			//  Check if the file is an OLE structured storage file.
			if (NativeMethods.StgIsStorageFile(filePath) == 0)
			{
				hr = NativeMethods.StgOpenStorage(filePath, null, grfMode, IntPtr.Zero, 0, out _storage);

				//
				//  STG_E_ACCESSDENIED or STG_E_SHAREVIOLATION
				//
				if (hr == unchecked((int)0x80030005) || hr == unchecked((int)0x80030020))
				{
					// The retry happens only when the caller opted in; otherwise the access error
					// stays in hr and the later checks handle it.
					if ((this.Options & FileOpenOptions.OpenReadOnlyIfNoWriteAccess) == FileOpenOptions.OpenReadOnlyIfNoWriteAccess)
					{
						this.IsReadyOnly = true;

						//
						//  STGM_READ | STGM_SHARE_DENY_NONE | STGM_TRANSACTED
						//
						hr = NativeMethods.StgOpenStorage(filePath, null, 0x00010040u, IntPtr.Zero, 0, out _storage);
					}
				}

				if (NativeMethods.Succeeded(hr))
				{
					// The root storage must also expose the property set interface; if the cast
					// yields null, the open is treated as failed.
					this._propertySetStorage = _storage as NativeMethods.IPropertySetStorage;

					if (this._propertySetStorage == null)
						hr = -1;
				}
			}

            if (NativeMethods.Failed(hr))
            {
				// With OnlyOpenOLEFiles set, any failure so far ends here with a fixed error code
				// instead of trying the next path.
				if ((this.Options & FileOpenOptions.OnlyOpenOLEFiles) != FileOpenOptions.OnlyOpenOLEFiles)
				{
					//
					//  Check if the file is a FMTID_DocSummaryInformation type 
					//
					string OLE32 = "OLE32";

					hr = NativeMethods.GetProcAddress(new System.Runtime.InteropServices.HandleRef(null, NativeMethods.GetModuleHandle(OLE32)), "StgOpenStorageEx") != IntPtr.Zero ? 0 : -1;

					if (NativeMethods.Succeeded(hr))
					{
						// This path asks for the property set interface directly and does not
						// assign _storage, so Save commits the root storage only when the first
						// path set it.
						hr = NativeMethods.StgOpenStorageEx(filePath, grfMode, 3, 0, IntPtr.Zero, IntPtr.Zero, ref GarteRen.WF.Controls.IO.Packaging.IdGuid.IID_IPropertySetStorage, out _propertySetStorage);

						//
						//  STG_E_ACCESSDENIED
						//
						if (hr == unchecked((int)0x80030005) && this.IsReadyOnly == false)
						{
							// The read-only retry happens only for access denied, not for a
							// sharing violation, and only if the file was not already opened
							// read-only.
							if ((this.Options & FileOpenOptions.OpenReadOnlyIfNoWriteAccess) == FileOpenOptions.OpenReadOnlyIfNoWriteAccess)
							{
								this.IsReadyOnly = true;
								hr = NativeMethods.StgOpenStorageEx(filePath, (UInt32)((int)NativeMethods.OLE32.StorageAccessRights.STGM_READ | (int)NativeMethods.OLE32.StorageAccessRights.STGM_SHARE_EXCLUSIVE), 3, 0, IntPtr.Zero, IntPtr.Zero, ref GarteRen.WF.Controls.IO.Packaging.IdGuid.IID_IPropertySetStorage, out _propertySetStorage);
							}
						}
					}
				}
				else
					hr = unchecked((int)0x80041104);
            }

            // On any failure, the handles and collections obtained so far are released and Options
            // and IsReadyOnly are reset to their defaults.
            if (NativeMethods.Failed(hr))
                this.Close(false);

            return NativeMethods.Succeeded(hr);
        }

        public void Close(bool saveBeforeClose)
        {
            if (saveBeforeClose)
            {
                this.Save();
            }

            if (this._summaryProperties != null)
                this._summaryProperties.Dispose();
            if (this._customProperties != null)
                this._customProperties.Dispose();

            if (this._propertySetStorage != null)
                System.Runtime.InteropServices.Marshal.ReleaseComObject(this._propertySetStorage);
            if(this._storage != null)   
                System.Runtime.InteropServices.Marshal.ReleaseComObject(this._storage);

            this._summaryProperties = null;
            this._customProperties = null;
            this._propertySetStorage = null;
            this._storage = null;

            this.Options = FileOpenOptions.Default;
            this.IsReadyOnly = false;
        }

		public bool Save()
		{
			// The result reflects the last collection saved; with neither collection loaded it
			// stays false and nothing is committed.
			bool success = false;
			bool commitChanges = false;
			if (this._summaryProperties != null)
			{
				success = this._summaryProperties.SaveProperties(true);
				if (success == false)
					return false;
				// Example: if the summary set saves and the custom set was never loaded,
				// commitChanges is true and the root storage is committed once, provided _storage
				// is set.
				commitChanges = success;
			}
			
			if (this._customProperties != null)
			{
				success = this._customProperties.SaveProperties(true);
				if (success == false)
					return false;
				commitChanges |= success;
			}

			if (commitChanges)
			{
				if (this._storage != null)
					this._storage.Commit(0);
			}

			return success;
		}

        public bool IsDisposed
        {
            get;
            private set;
        }

		public string FilePath
		{
			get;
			private set;
		}

        public bool IsReadyOnly
        {
            get;
            private set;
        }

        public FileOpenOptions Options
        {
            get;
            private set;
        }

		public CustomProperties CustomProperties
		{
			get
			{
				// Created and loaded on first access only, using the storage, read-only state and
				// options current at that time.
				if (this._customProperties == null)
				{
					this._customProperties = new CustomProperties();
					this._customProperties.LoadProperties(this._propertySetStorage, this.IsReadyOnly,this.Options);
				}
				return this._customProperties;
			}
		}

		public SummaryProperties SummaryProperties
		{
			get
			{
				if (this._summaryProperties == null)
				{
					this._summaryProperties = new SummaryProperties();
					this._summaryProperties.LoadProperties(this._propertySetStorage, this.IsReadyOnly, this.Options);
				}
				return this._summaryProperties;
			}
		}
    }
}
