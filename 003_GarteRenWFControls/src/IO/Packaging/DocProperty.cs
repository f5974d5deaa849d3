/*
 * Holds one named, numbered document property with its variant value, plus the IsNew, IsModified
 * and IsRemoved flags that a save uses to decide what to write. Callers change the value or mark
 * the property removed. The owning collection then calls OnSaveComplete or OnRemoveComplete to
 * reset those flags, and Dispose clears the held variant once.
 */
using System;
using System.Runtime.InteropServices;

namespace GarteRen.WF.Controls.IO.Packaging
{
	internal class DocProperty : IDisposable
	{
		~DocProperty()
		{
		}

		internal DocProperty(string name, uint id, 
						bool isNew, ref Runtime.InteropServices.Variant data)
		{
			this.Name = name;
			this.Id = id;
			this.IsNew = isNew;
			this.MVariant = data;
		}

		private void Cleaner()
		{
			this.MVariant.Clear();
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

		private Runtime.InteropServices.Variant MVariant;

		public bool IsDisposed
		{
			get;
			private set;
		}

		public string Name
		{
			get;
			private set;
		}

		public uint Id
		{
			get;
			private set;
		}


		//
		//  On save the this.IsNew flag will be set to false.
		//  
		//  Use this property to identify properties to be removed besure to Remove this item from
		//		the appropriate collection after removal and Save call to ensure propper removal.
		//
		public bool IsNew
		{
			get;
			private set;
		}

		//
		//  Removes the property from document using Dictionary (i.e. PropDictCodePage) if applicable (write access) and removes all related
		//		collection item in all collections that group like properties that apply to summary and custom collections.
		//
		//	After calling remove you cannot change the IsRemoved flag you must also remove all associated
		//	list items must after calling remove; otherwise, the information will be lost on Save/Dispose.
		//
		//  To call remove when not applicable use:
		//		doc.CustomProperties.Remove("name");
		//		doc.SummaryProperties.Remove("name");
		//  The removed serialized value will not be removed until the SaveProperies is called on each function above.
		//  Use this property ONLY if you need to remove the property before the Save call; otherwise, it is best to simply
		//	use the Remove calls above.
		//
		public bool IsRemoved
		{
			get; 
			private set; 
		}

		public bool IsModified
		{
			get; 
			private set; 
		}

		public Runtime.InteropServices.Variant Value
		{
			get
			{
				return this.MVariant;
			}
			set
			{
				// Assigning to a removed property throws, so Renew must be called first to reuse
				// it.
				if (this.IsRemoved)
					throw new Exception("Value is removed.");

				this.MVariant = value;
				// Any assignment counts as a change, even one that stores an equal value.
				this.IsModified = true;
			}
		}

		public void Remove()
		{
			this.IsRemoved					= true;
			// The value is cleared at once, so after Renew the property can be assigned again but
			// still holds the cleared value.
			this.MVariant.Clear();
		}

		internal void Renew()
		{
			this.IsRemoved					= false;
		}
		
		internal void OnSaveComplete()
		{
			this.IsModified				= false;
			this.IsNew                  = false;
			this.IsRemoved              = false;
		}

        internal void OnRemoveComplete()
		{
			this.IsModified				= false;
            // Unlike OnSaveComplete, this leaves IsNew and IsRemoved true while clearing
            // IsModified, so Value cannot be assigned until Renew is called.
            this.IsNew                  = true;
            this.IsRemoved              = true;
		}

        internal void ChangeVariantType(VarEnum vt)
        {
            // Sets the type tag directly and bypasses the Value setter, so IsModified is not set
            // and the IsRemoved check does not apply.
            this.MVariant.VariantType = vt;
        }
	}
}
