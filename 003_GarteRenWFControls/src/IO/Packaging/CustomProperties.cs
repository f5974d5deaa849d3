/*
 * Exposes the user-defined property set of an opened document. Every load, save, lookup,
 * add-or-update and remove call forwards to the shared base logic, passing either the user-defined
 * format identifier or the inherited MUserDefinedProperties list, so the base works on that set
 * alone. Disposing releases each held DocProperty and empties the list; after that IsDisposed
 * stays true and further Dispose calls do nothing.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using GarteRen.WF.Controls.Runtime.InteropServices;
using GarteRen.WF.Controls.Win32;

namespace GarteRen.WF.Controls.IO.Packaging
{
	//
	//  Class contains the collections for the User Defined (Custom) document properties.
	//
	internal class CustomProperties : PropertiesBase, IDisposable
	{
		/// <summary>
		/// The finalizer does no cleanup, so property values are released only through an explicit
		/// Dispose.
		/// </summary>
		~CustomProperties()
		{
		}

		public CustomProperties()
		{
		}

		//
		//  Used by the Dispose methods to cleanup/close/release handles and memory references to free up
		//      memory and resources the document was using.
		//
		private void Cleaner()
		{
			// A null list means nothing was loaded, so there is nothing to release.
			if (this.MUserDefinedProperties != null)
			{
				this.MUserDefinedProperties.ForEach(item =>
				{
					item.Dispose();
				});
				// Clearing after disposing each item keeps disposed properties out of later
				// enumeration, lookups and Count.
				this.MUserDefinedProperties.Clear();
			}
		}

		//
		//  Load custominfo
		//
		//  Add properties to lists
		//
		internal bool LoadProperties(NativeMethods.IPropertySetStorage propertySetStorage, bool isReadOnly, FileOpenOptions dwFlags)
		{
			// Selects the user-defined set; isReadOnly and dwFlags pass through to the base loader
			// unchanged.
			return base.LoadProperties(propertySetStorage, ref IdGuid.FMTID_UserDefinedProperties, isReadOnly, dwFlags);
		}

		//
		//	Save all custom properties to document
		//
		internal bool SaveProperties(bool commitChanges)
		{
			return base.SaveProperties(ref IdGuid.FMTID_UserDefinedProperties, commitChanges);
		}

		//
		//  Call to free resources an references associated with the document
		//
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

		public IEnumerator<DocProperty> GetEnumerator()
		{
			return this.MUserDefinedProperties.GetEnumerator();
		}

		public DocProperty GetProperty(string propertyName)
		{
			return base.GetProperty(propertyName, MUserDefinedProperties);
		}

		public DocProperty AddOrUpdate(string propertyName, object value)
		{
			return base.AddOrUpdate(propertyName, value, MUserDefinedProperties);
		}

		public DocProperty AddOrUpdate(string propertyName, ref Runtime.InteropServices.Variant value)
		{
			return base.AddOrUpdate(propertyName, ref value, MUserDefinedProperties);
		}

		public void Remove(string propertyName)
		{
			base.Remove(propertyName, this.MUserDefinedProperties);
		}

		public bool IsDisposed
		{
			get;
			private set;
		}

		public int Count
		{
			get
			{
				return this.MUserDefinedProperties.Count;
			}
		}
	}
}
