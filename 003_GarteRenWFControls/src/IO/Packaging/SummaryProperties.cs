/*
 * Wraps two lists of document properties, one for the summary set and one for the document-summary
 * set, behind typed accessors for fields such as title, author, dates, counts and company. Every
 * getter goes through GetOrAdd, which looks the id up in the matching list and creates an empty
 * entry of the expected variant type only when EnableDynamicAddition is true. Every setter goes
 * through SetOrAddOrRemove, which removes the entry on null and otherwise writes a variant built
 * from the value. LoadProperties and SaveProperties each handle the summary set first and then the
 * document-summary set against the file's property storage. Dispose disposes and empties both
 * lists, and after that IsDisposed stays true.
 */
using System;
using System.Collections.Generic;
using GarteRen.WF.Controls.Runtime.InteropServices;
using GarteRen.WF.Controls.Win32;
using System.Runtime.InteropServices;
using System.Security;
using System.Security.Permissions;

namespace GarteRen.WF.Controls.IO.Packaging
{
    // SummaryProperties class contains both SummaryInformation and DocSummaryInformation in a collection for easier iteration etc.
    // SummaryProperties class is created to give easy specific property accessors too.
    internal class SummaryProperties : PropertiesBase, IDisposable
    {
        #region Properties

        /// <summary>
        /// Gets a value indicating whether this instance is disposed.
        /// </summary>
        /// <value>
        /// <c>true</c> if this instance is disposed; otherwise, <c>false</c>.
        /// </value>
        public bool IsDisposed
        {
            get;
            // Only Dispose sets this, and it never goes back to false, which is what makes a
            // second Dispose call do nothing.
            private set;
        }

        /// <summary>
        /// Get or Sets whether new properties can be added dynamically or not
        /// </summary>
        public bool EnableDynamicAddition
        {
            // Read by GetOrAdd. When false, a getter for a missing property returns null and
            // leaves the list untouched. When true, the same getter creates an empty entry, so
            // merely reading a property can grow the lists.
            get;
            set;
        }

        #region SummaryInformation specific properties

        /// <summary>
        /// Count of SummaryInformation dynamic object properties.
        /// </summary>
        /// <returns>Count of SummaryInformation dynamic properties.</returns>
        public int CountSI
        {
            // Counts whatever entries the summary list holds at this moment, so with
            // EnableDynamicAddition on, reading a getter for a missing property can raise this
            // count.
            get { return MSummaryInformationProperties.Count; }
        }

        /// <summary>
        /// Gets or sets the title.
        /// </summary>
        /// <returns>The title.</returns>
        public string Title
        {
            get
            {
                // Every getter follows this pattern: look the id up in the summary list, create an
                // empty VT_BSTR entry only when dynamic addition is enabled, and report a missing
                // entry as null rather than throwing.
                DocProperty p = GetOrAdd((uint)NativeMethods.IdSummaryInformation.PIDSI_TITLE, VarEnum.VT_BSTR, MSummaryInformationProperties);
                if (p == null)
                    return null;
                // Reads the string member of the variant directly, without checking the stored
                // entry's variant type first, so the entry is expected to carry a string.
                return p.Value.bstrVal;
            }
            // A null string removes the property from the list instead of storing a value. Any
            // non-null string is written as VT_BSTR.
            set { SetOrAddOrRemove((uint)NativeMethods.IdSummaryInformation.PIDSI_TITLE, VarEnum.VT_BSTR, value, MSummaryInformationProperties); }
        }

        /// <summary>
        /// Gets or sets the subject.
        /// </summary>
        /// <returns>The subject.</returns>
        public string Subject
        {
            get
            {
                DocProperty p = GetOrAdd((uint)NativeMethods.IdSummaryInformation.PIDSI_SUBJECT, VarEnum.VT_BSTR, MSummaryInformationProperties);
                if (p == null)
                    return null;
                return p.Value.bstrVal;
            }
            // Same removal rule as Title. After assigning null, a later read returns null, or a
            // freshly created entry when dynamic addition is on.
            set { SetOrAddOrRemove((uint)NativeMethods.IdSummaryInformation.PIDSI_SUBJECT, VarEnum.VT_BSTR, value, MSummaryInformationProperties); }
        }

        /// <summary>
        /// Gets or sets the author.
        /// </summary>
        /// <returns>The author.</returns>
        public string Author
        {
            get
            {
                DocProperty p = GetOrAdd((uint)NativeMethods.IdSummaryInformation.PIDSI_AUTHOR, VarEnum.VT_BSTR, MSummaryInformationProperties);
                if (p == null)
                    return null;
                return p.Value.bstrVal;
            }
            // SetOrAddOrRemove never consults EnableDynamicAddition, so setters can add a missing
            // property even when getters would not create one.
            set { SetOrAddOrRemove((uint)NativeMethods.IdSummaryInformation.PIDSI_AUTHOR, VarEnum.VT_BSTR, value, MSummaryInformationProperties); }
        }

        /// <summary>
        /// Gets or sets the keywords.
        /// </summary>
        /// <returns>The keywords.</returns>
        public string Keywords
        {
            get
            {
                // Returned as one string. Any splitting into separate keywords is left to the
                // caller.
                DocProperty p = GetOrAdd((uint)NativeMethods.IdSummaryInformation.PIDSI_KEYWORDS, VarEnum.VT_BSTR, MSummaryInformationProperties);
                if (p == null)
                    return null;
                return p.Value.bstrVal;
            }
            set { SetOrAddOrRemove((uint)NativeMethods.IdSummaryInformation.PIDSI_KEYWORDS, VarEnum.VT_BSTR, value, MSummaryInformationProperties); }
        }

        /// <summary>
        /// Gets or sets the comments.
        /// </summary>
        /// <returns>The comments.</returns>
        public string Comments
        {
            get
            {
                DocProperty p = GetOrAdd((uint)NativeMethods.IdSummaryInformation.PIDSI_COMMENTS, VarEnum.VT_BSTR, MSummaryInformationProperties);
                if (p == null)
                    return null;
                return p.Value.bstrVal;
            }
            set { SetOrAddOrRemove((uint)NativeMethods.IdSummaryInformation.PIDSI_COMMENTS, VarEnum.VT_BSTR, value, MSummaryInformationProperties); }
        }

        /// <summary>
        /// Gets or sets the Template.
        /// </summary>
        /// <returns>The Template.</returns>
        public string Template
        {
            get
            {
                // Stored as a plain string. The accessor does not check that it names an existing
                // template.
                DocProperty p = GetOrAdd((uint)NativeMethods.IdSummaryInformation.PIDSI_TEMPLATE, VarEnum.VT_BSTR, MSummaryInformationProperties);
                if (p == null)
                    return null;
                return p.Value.bstrVal;
            }
            set { SetOrAddOrRemove((uint)NativeMethods.IdSummaryInformation.PIDSI_TEMPLATE, VarEnum.VT_BSTR, value, MSummaryInformationProperties); }
        }

        /// <summary>
        /// Gets or sets the LastSavedBy.
        /// </summary>
        /// <returns>The LastSavedBy.</returns>
        public string LastSavedBy
        {
            get
            {
                // The property is named LastSavedBy, but it reads and writes the PIDSI_LASTAUTHOR
                // entry.
                DocProperty p = GetOrAdd((uint)NativeMethods.IdSummaryInformation.PIDSI_LASTAUTHOR, VarEnum.VT_BSTR, MSummaryInformationProperties);
                if (p == null)
                    return null;
                return p.Value.bstrVal;
            }
            set { SetOrAddOrRemove((uint)NativeMethods.IdSummaryInformation.PIDSI_LASTAUTHOR, VarEnum.VT_BSTR, value, MSummaryInformationProperties); }
        }

        /// <summary>
        /// Gets or sets the RevisionNumber.
        /// </summary>
        /// <returns>The RevisionNumber.</returns>
        public string RevisionNumber
        {
            get
            {
                // It is a number in name only. It is stored and returned as a VT_BSTR string, so
                // callers must parse it themselves.
                DocProperty p = GetOrAdd((uint)NativeMethods.IdSummaryInformation.PIDSI_REVNUMBER, VarEnum.VT_BSTR, MSummaryInformationProperties);
                if (p == null)
                    return null;
                return p.Value.bstrVal;
            }
            set { SetOrAddOrRemove((uint)NativeMethods.IdSummaryInformation.PIDSI_REVNUMBER, VarEnum.VT_BSTR, value, MSummaryInformationProperties); }
        }

        /// <summary>
        /// Gets or sets the TotalEditTime.
        /// </summary>
        /// <returns>The TotalEditTime.</returns>
        public TimeSpan? TotalEditTime
        {
            get
            {
                // The getter asks GetOrAdd for a VT_FILETIME entry when it has to create one,
                // the same type the setter leaves behind.
                DocProperty p = GetOrAdd((uint)NativeMethods.IdSummaryInformation.PIDSI_EDITTIME, VarEnum.VT_FILETIME, MSummaryInformationProperties);
                if (p == null)
                    return null;
                // A loaded entry holds a date, which is turned back into its file-time count; an
                // entry made here holds the count itself. The count is used directly as TimeSpan
                // ticks. Both count 100-nanosecond units, so a count of 36,000,000,000 becomes a
                // span of one hour.
                return TimeSpan.FromTicks(p.Value.VariantType == VarEnum.VT_FILETIME ? p.Value.llVal : p.Value.date.ToFileTime());
            }
            set
            {
                // Both branches below pass VT_I8. The second differs only by passing null, which
                // makes SetOrAddOrRemove delete the entry and return null.
                DocProperty p = null;
                if (value != null)
                    p = SetOrAddOrRemove((uint)NativeMethods.IdSummaryInformation.PIDSI_EDITTIME, VarEnum.VT_I8, value, MSummaryInformationProperties);
                else
                    p = SetOrAddOrRemove((uint)NativeMethods.IdSummaryInformation.PIDSI_EDITTIME, VarEnum.VT_I8, null, MSummaryInformationProperties);
                // A non-null result means a value was written, and the entry is then switched to
                // VT_FILETIME by ChangeVariantType. After a removal, p is null and this step is
                // skipped.
                if (p != null)
                    p.ChangeVariantType(VarEnum.VT_FILETIME);
            }
        }

        /// <summary>
        /// Gets or sets the DateLastPrinted.
        /// </summary>
        /// <returns>The DateLastPrinted.</returns>
        public DateTime? DateLastPrinted
        {
            get
            {
                DocProperty p = GetOrAdd((uint)NativeMethods.IdSummaryInformation.PIDSI_LASTPRINTED, VarEnum.VT_DATE, MSummaryInformationProperties);
                if (p == null)
                    return null;
                return p.Value.date;
            }
            // The conditional has type DateTime?, so a missing value boxes to a null reference and
            // SetOrAddOrRemove removes the entry. A present value boxes to a plain DateTime that
            // is written as VT_DATE.
            set { SetOrAddOrRemove((uint)NativeMethods.IdSummaryInformation.PIDSI_LASTPRINTED, VarEnum.VT_DATE, value.HasValue ? value.Value : value, MSummaryInformationProperties); }
        }

        /// <summary>
        /// Gets or sets the DateCreated.
        /// </summary>
        /// <returns>The DateCreated.</returns>
        public DateTime? DateCreated
        {
            get
            {
                DocProperty p = GetOrAdd((uint)NativeMethods.IdSummaryInformation.PIDSI_CREATE_DTM, VarEnum.VT_DATE, MSummaryInformationProperties);
                if (p == null)
                    return null;
                // A null result means the creation date is absent and dynamic addition is off.
                // With it on, a new VT_DATE entry is created and its date is returned instead.
                return p.Value.date;
            }
            set { SetOrAddOrRemove((uint)NativeMethods.IdSummaryInformation.PIDSI_CREATE_DTM, VarEnum.VT_DATE, value.HasValue ? value.Value : value, MSummaryInformationProperties); }
        }

        /// <summary>
        /// Gets or sets the DateLastSaved.
        /// </summary>
        /// <returns>The DateLastSaved.</returns>
        public DateTime? DateLastSaved
        {
            get
            {
                // The getter returns the variant's date member directly, with no time-zone
                // adjustment made here.
                DocProperty p = GetOrAdd((uint)NativeMethods.IdSummaryInformation.PIDSI_LASTSAVE_DTM, VarEnum.VT_DATE, MSummaryInformationProperties);
                if (p == null)
                    return null;
                return p.Value.date;
            }
            set { SetOrAddOrRemove((uint)NativeMethods.IdSummaryInformation.PIDSI_LASTSAVE_DTM, VarEnum.VT_DATE, value.HasValue ? value.Value : value, MSummaryInformationProperties); }
        }

        /// <summary>
        /// Gets or sets the PageCount.
        /// </summary>
        /// <returns>The PageCount.</returns>
        public int? PageCount
        {
            get
            {
                DocProperty p = GetOrAdd((uint)NativeMethods.IdSummaryInformation.PIDSI_PAGECOUNT, VarEnum.VT_I4, MSummaryInformationProperties);
                if (p == null)
                    return null;
                // Counts come from the variant's 32-bit integer member, so they are limited to the
                // int range.
                return p.Value.lVal;
            }
            // Setting null removes the page-count entry, as with the other nullable setters.
            // Setting 0 keeps an entry holding zero, because only null triggers removal.
            set { SetOrAddOrRemove((uint)NativeMethods.IdSummaryInformation.PIDSI_PAGECOUNT, VarEnum.VT_I4, value.HasValue ? value.Value : value, MSummaryInformationProperties); }
        }

        /// <summary>
        /// Gets or sets the WordCount.
        /// </summary>
        /// <returns>The WordCount.</returns>
        public int? WordCount
        {
            get
            {
                DocProperty p = GetOrAdd((uint)NativeMethods.IdSummaryInformation.PIDSI_WORDCOUNT, VarEnum.VT_I4, MSummaryInformationProperties);
                if (p == null)
                    return null;
                return p.Value.lVal;
            }
            set { SetOrAddOrRemove((uint)NativeMethods.IdSummaryInformation.PIDSI_WORDCOUNT, VarEnum.VT_I4, value.HasValue ? value.Value : value, MSummaryInformationProperties); }
        }

        /// <summary>
        /// Gets or sets the CharacterCount.
        /// </summary>
        /// <returns>The CharacterCount.</returns>
        public int? CharacterCount
        {
            get
            {
                DocProperty p = GetOrAdd((uint)NativeMethods.IdSummaryInformation.PIDSI_CHARCOUNT, VarEnum.VT_I4, MSummaryInformationProperties);
                if (p == null)
                    return null;
                // This is a different entry from CharacterCountWithSpaces, which lives in the
                // document-summary list rather than in this one.
                return p.Value.lVal;
            }
            set { SetOrAddOrRemove((uint)NativeMethods.IdSummaryInformation.PIDSI_CHARCOUNT, VarEnum.VT_I4, value.HasValue ? value.Value : value, MSummaryInformationProperties); }
        }

        /// <summary>
        /// Gets or sets the ApplicationName.
        /// </summary>
        /// <returns>The ApplicationName.</returns>
        public string ApplicationName
        {
            get
            {
                DocProperty p = GetOrAdd((uint)NativeMethods.IdSummaryInformation.PIDSI_APPNAME, VarEnum.VT_BSTR, MSummaryInformationProperties);
                if (p == null)
                    return null;
                return p.Value.bstrVal;
            }
            set { SetOrAddOrRemove((uint)NativeMethods.IdSummaryInformation.PIDSI_APPNAME, VarEnum.VT_BSTR, value, MSummaryInformationProperties); }
        }

        /// <summary>
        /// Gets or sets the DocumentSecurity.
        /// </summary>
        /// <returns>The DocumentSecurity.</returns>
        public int? DocumentSecurity
        {
            get
            {
                DocProperty p = GetOrAdd((uint)NativeMethods.IdSummaryInformation.PIDSI_DOC_SECURITY, VarEnum.VT_I4, MSummaryInformationProperties);
                if (p == null)
                    return null;
                // Returned as the raw integer from the stored entry. The accessor neither
                // interprets nor validates it.
                return p.Value.lVal;
            }
            set { SetOrAddOrRemove((uint)NativeMethods.IdSummaryInformation.PIDSI_DOC_SECURITY, VarEnum.VT_I4, value.HasValue ? value.Value : value, MSummaryInformationProperties); }
        }

        #endregion

        #region DocSummaryInformation specific properties
        /// <summary>
        /// Count of DocSummaryInformation dynamic properties.
        /// </summary>
        /// <returns>Count of DocSummaryInformation dynamic object properties.</returns>
        public int CountDSI
        {
            // Same as CountSI, but for the document-summary list, which every accessor below reads
            // from and writes to.
            get { return MDocSummaryInformationProperties.Count; }
        }

        /// <summary>
        /// Gets or sets the Category.
        /// </summary>
        /// <returns>The Category.</returns>
        public string Category
        {
            get
            {
                // From here on every accessor passes MDocSummaryInformationProperties. Ids are
                // looked up only within that list, and an entry with the same number in the
                // summary list is never consulted.
                DocProperty p = GetOrAdd((uint)NativeMethods.IdDocSummaryInformation.PIDDSI_CATEGORY, VarEnum.VT_BSTR, MDocSummaryInformationProperties);
                if (p == null)
                    return null;
                return p.Value.bstrVal;
            }
            set { SetOrAddOrRemove((uint)NativeMethods.IdDocSummaryInformation.PIDDSI_CATEGORY, VarEnum.VT_BSTR, value, MDocSummaryInformationProperties); }
        }

        /// <summary>
        /// Gets or sets the PresentationFormat.
        /// </summary>
        /// <returns>The PresentationFormat.</returns>
        public string PresentationFormat
        {
            get
            {
                DocProperty p = GetOrAdd((uint)NativeMethods.IdDocSummaryInformation.PIDDSI_PRESFORMAT, VarEnum.VT_BSTR, MDocSummaryInformationProperties);
                if (p == null)
                    return null;
                return p.Value.bstrVal;
            }
            set { SetOrAddOrRemove((uint)NativeMethods.IdDocSummaryInformation.PIDDSI_PRESFORMAT, VarEnum.VT_BSTR, value, MDocSummaryInformationProperties); }
        }

        /// <summary>
        /// Gets or sets the ByteCount.
        /// </summary>
        /// <returns>The ByteCount.</returns>
        public int? ByteCount
        {
            get
            {
                DocProperty p = GetOrAdd((uint)NativeMethods.IdDocSummaryInformation.PIDDSI_BYTECOUNT, VarEnum.VT_I4, MDocSummaryInformationProperties);
                if (p == null)
                    return null;
                // Held as VT_I4, so byte counts beyond int.MaxValue cannot be represented through
                // this property.
                return p.Value.lVal;
            }
            set { SetOrAddOrRemove((uint)NativeMethods.IdDocSummaryInformation.PIDDSI_BYTECOUNT, VarEnum.VT_I4, value.HasValue ? value.Value : value, MDocSummaryInformationProperties); }
        }

        /// <summary>
        /// Gets or sets the LineCount.
        /// </summary>
        /// <returns>The LineCount.</returns>
        public int? LineCount
        {
            get
            {
                DocProperty p = GetOrAdd((uint)NativeMethods.IdDocSummaryInformation.PIDDSI_LINECOUNT, VarEnum.VT_I4, MDocSummaryInformationProperties);
                if (p == null)
                    return null;
                return p.Value.lVal;
            }
            set { SetOrAddOrRemove((uint)NativeMethods.IdDocSummaryInformation.PIDDSI_LINECOUNT, VarEnum.VT_I4, value.HasValue ? value.Value : value, MDocSummaryInformationProperties); }
        }

        /// <summary>
        /// Gets or sets the ParagraphCount.
        /// </summary>
        /// <returns>The ParagraphCount.</returns>
        public int? ParagraphCount
        {
            get
            {
                DocProperty p = GetOrAdd((uint)NativeMethods.IdDocSummaryInformation.PIDDSI_PARCOUNT, VarEnum.VT_I4, MDocSummaryInformationProperties);
                if (p == null)
                    return null;
                return p.Value.lVal;
            }
            set { SetOrAddOrRemove((uint)NativeMethods.IdDocSummaryInformation.PIDDSI_PARCOUNT, VarEnum.VT_I4, value.HasValue ? value.Value : value, MDocSummaryInformationProperties); }
        }

        /// <summary>
        /// Gets or sets the SlideCount.
        /// </summary>
        /// <returns>The SlideCount.</returns>
        public int? SlideCount
        {
            get
            {
                // Like NoteCount and HiddenSlideCount below, this is a separate entry, and setting
                // one count never updates the others.
                DocProperty p = GetOrAdd((uint)NativeMethods.IdDocSummaryInformation.PIDDSI_SLIDECOUNT, VarEnum.VT_I4, MDocSummaryInformationProperties);
                if (p == null)
                    return null;
                return p.Value.lVal;
            }
            set { SetOrAddOrRemove((uint)NativeMethods.IdDocSummaryInformation.PIDDSI_SLIDECOUNT, VarEnum.VT_I4, value.HasValue ? value.Value : value, MDocSummaryInformationProperties); }
        }

        /// <summary>
        /// Gets or sets the NoteCount.
        /// </summary>
        /// <returns>The NoteCount.</returns>
        public int? NoteCount
        {
            get
            {
                DocProperty p = GetOrAdd((uint)NativeMethods.IdDocSummaryInformation.PIDDSI_NOTECOUNT, VarEnum.VT_I4, MDocSummaryInformationProperties);
                if (p == null)
                    return null;
                return p.Value.lVal;
            }
            set { SetOrAddOrRemove((uint)NativeMethods.IdDocSummaryInformation.PIDDSI_NOTECOUNT, VarEnum.VT_I4, value.HasValue ? value.Value : value, MDocSummaryInformationProperties); }
        }

        /// <summary>
        /// Gets or sets the HiddenSlideCount.
        /// </summary>
        /// <returns>The HiddenSlideCount.</returns>
        public int? HiddenSlideCount
        {
            get
            {
                DocProperty p = GetOrAdd((uint)NativeMethods.IdDocSummaryInformation.PIDDSI_HIDDENCOUNT, VarEnum.VT_I4, MDocSummaryInformationProperties);
                if (p == null)
                    return null;
                return p.Value.lVal;
            }
            set { SetOrAddOrRemove((uint)NativeMethods.IdDocSummaryInformation.PIDDSI_HIDDENCOUNT, VarEnum.VT_I4, value.HasValue ? value.Value : value, MDocSummaryInformationProperties); }
        }

        /// <summary>
        /// Gets or sets the MultimediaClipCount.
        /// </summary>
        /// <returns>The MultimediaClipCount.</returns>
        public int? MultimediaClipCount
        {
            get
            {
                DocProperty p = GetOrAdd((uint)NativeMethods.IdDocSummaryInformation.PIDDSI_MMCLIPCOUNT, VarEnum.VT_I4, MDocSummaryInformationProperties);
                if (p == null)
                    return null;
                return p.Value.lVal;
            }
            set { SetOrAddOrRemove((uint)NativeMethods.IdDocSummaryInformation.PIDDSI_MMCLIPCOUNT, VarEnum.VT_I4, value.HasValue ? value.Value : value, MDocSummaryInformationProperties); }
        }

        /// <summary>
        /// Gets or sets the Scale.
        /// </summary>
        /// <returns>The Scale.</returns>
        public bool? Scale
        {
            get
            {
                // Boolean properties use VT_BOOL and are read from the variant's boolVal member. A
                // null result means the entry is absent, not false.
                DocProperty p = GetOrAdd((uint)NativeMethods.IdDocSummaryInformation.PIDDSI_SCALE, VarEnum.VT_BOOL, MDocSummaryInformationProperties);
                if (p == null)
                    return null;
                return p.Value.boolVal;
            }
            // Passing false stores an entry holding false, while passing null removes the entry,
            // so the two are distinct states.
            set { SetOrAddOrRemove((uint)NativeMethods.IdDocSummaryInformation.PIDDSI_SCALE, VarEnum.VT_BOOL, value.HasValue ? value.Value : value, MDocSummaryInformationProperties); }
        }

        /// <summary>
        /// Gets or sets the Manager.
        /// </summary>
        /// <returns>The Manager.</returns>
        public string Manager
        {
            get
            {
                DocProperty p = GetOrAdd((uint)NativeMethods.IdDocSummaryInformation.PIDDSI_MANAGER, VarEnum.VT_BSTR, MDocSummaryInformationProperties);
                if (p == null)
                    return null;
                return p.Value.bstrVal;
            }
            set { SetOrAddOrRemove((uint)NativeMethods.IdDocSummaryInformation.PIDDSI_MANAGER, VarEnum.VT_BSTR, value, MDocSummaryInformationProperties); }
        }

        /// <summary>
        /// Gets or sets the Company.
        /// </summary>
        /// <returns>The Company.</returns>
        public string Company
        {
            get
            {
                // Kept in the document-summary list, so it does not appear when enumerating this
                // object, which yields summary entries only.
                DocProperty p = GetOrAdd((uint)NativeMethods.IdDocSummaryInformation.PIDDSI_COMPANY, VarEnum.VT_BSTR, MDocSummaryInformationProperties);
                if (p == null)
                    return null;
                return p.Value.bstrVal;
            }
            set { SetOrAddOrRemove((uint)NativeMethods.IdDocSummaryInformation.PIDDSI_COMPANY, VarEnum.VT_BSTR, value, MDocSummaryInformationProperties); }
        }

        /// <summary>
        /// Gets or sets the LinksDirty.
        /// </summary>
        /// <returns>The LinksDirty.</returns>
        public bool? LinksDirty
        {
            get
            {
                DocProperty p = GetOrAdd((uint)NativeMethods.IdDocSummaryInformation.PIDDSI_LINKSDIRTY, VarEnum.VT_BOOL, MDocSummaryInformationProperties);
                if (p == null)
                    return null;
                return p.Value.boolVal;
            }
            set { SetOrAddOrRemove((uint)NativeMethods.IdDocSummaryInformation.PIDDSI_LINKSDIRTY, VarEnum.VT_BOOL, value.HasValue ? value.Value : value, MDocSummaryInformationProperties); }
        }

        /// <summary>
        /// Gets or sets the CharacterCountWithSpaces.
        /// </summary>
        /// <returns>The CharacterCountWithSpaces.</returns>
        public int? CharacterCountWithSpaces
        {
            get
            {
                DocProperty p = GetOrAdd((uint)NativeMethods.IdDocSummaryInformation.PIDDSI_CCHWITHSPACES, VarEnum.VT_I4, MDocSummaryInformationProperties);
                if (p == null)
                    return null;
                return p.Value.lVal;
            }
            set { SetOrAddOrRemove((uint)NativeMethods.IdDocSummaryInformation.PIDDSI_CCHWITHSPACES, VarEnum.VT_I4, value.HasValue ? value.Value : value, MDocSummaryInformationProperties); }
        }

        /// <summary>
        /// Gets or sets the Guid.
        /// </summary>
        /// <returns>The Guid.</returns>
        public string Guid
        {
            get
            {
                // Despite its name, the identifier is kept as a string, and the accessor does no
                // parsing or format check on it.
                DocProperty p = GetOrAdd((uint)NativeMethods.IdDocSummaryInformation.PIDDSI_GUID, VarEnum.VT_BSTR, MDocSummaryInformationProperties);
                if (p == null)
                    return null;
                return p.Value.bstrVal;
            }
            set { SetOrAddOrRemove((uint)NativeMethods.IdDocSummaryInformation.PIDDSI_GUID, VarEnum.VT_BSTR, value, MDocSummaryInformationProperties); }
        }

        /// <summary>
        /// Gets or sets the SharedDocument.
        /// </summary>
        /// <returns>The SharedDocument.</returns>
        public bool? SharedDocument
        {
            get
            {
                DocProperty p = GetOrAdd((uint)NativeMethods.IdDocSummaryInformation.PIDDSI_SHAREDDOC, VarEnum.VT_BOOL, MDocSummaryInformationProperties);
                if (p == null)
                    return null;
                return p.Value.boolVal;
            }
            set { SetOrAddOrRemove((uint)NativeMethods.IdDocSummaryInformation.PIDDSI_SHAREDDOC, VarEnum.VT_BOOL, value.HasValue ? value.Value : value, MDocSummaryInformationProperties); }
        }

        /// <summary>
        /// Gets or sets the LinkBase.
        /// </summary>
        /// <returns>The LinkBase.</returns>
        public string LinkBase
        {
            get
            {
                // Kept as a string with no validation of its contents.
                DocProperty p = GetOrAdd((uint)NativeMethods.IdDocSummaryInformation.PIDDSI_LINKBASE, VarEnum.VT_BSTR, MDocSummaryInformationProperties);
                if (p == null)
                    return null;
                return p.Value.bstrVal;
            }
            set { SetOrAddOrRemove((uint)NativeMethods.IdDocSummaryInformation.PIDDSI_LINKBASE, VarEnum.VT_BSTR, value, MDocSummaryInformationProperties); }
        }

        /// <summary>
        /// Gets or sets the LinksChanged.
        /// </summary>
        /// <returns>The LinksChanged.</returns>
        public bool? LinksChanged
        {
            get
            {
                DocProperty p = GetOrAdd((uint)NativeMethods.IdDocSummaryInformation.PIDDSI_LINKSCHANGED, VarEnum.VT_BOOL, MDocSummaryInformationProperties);
                if (p == null)
                    return null;
                return p.Value.boolVal;
            }
            // Same three states as Scale: true, false, or null for an absent entry.
            set { SetOrAddOrRemove((uint)NativeMethods.IdDocSummaryInformation.PIDDSI_LINKSCHANGED, VarEnum.VT_BOOL, value.HasValue ? value.Value : value, MDocSummaryInformationProperties); }
        }

        /// <summary>
        /// Gets or sets the Version.
        /// </summary>
        /// <returns>The Version.</returns>
        public int? Version
        {
            get
            {
                // Returned as a plain int. No splitting into parts happens here.
                DocProperty p = GetOrAdd((uint)NativeMethods.IdDocSummaryInformation.PIDDSI_VERSION, VarEnum.VT_I4, MDocSummaryInformationProperties);
                if (p == null)
                    return null;
                return p.Value.lVal;
            }
            set { SetOrAddOrRemove((uint)NativeMethods.IdDocSummaryInformation.PIDDSI_VERSION, VarEnum.VT_I4, value.HasValue ? value.Value : value, MDocSummaryInformationProperties); }
        }
        #endregion
        #endregion

        #region Constructor

        /// <summary>
        /// Finalizes an instance of the <see cref="SummaryProperties"/> class.
        /// </summary>
        ~SummaryProperties()
        {
        }


        /// <summary>
        /// Initializes a new instance of the <see cref="SummaryProperties"/> class.
        /// </summary>
        public SummaryProperties()
        {
        }
        #endregion

        #region Clean Up Routine
        // Cleans up objects etc
        void Cleaner()
        {
            // The null checks let cleanup run even when a list was never created.
            if (MSummaryInformationProperties != null)
            {
                // Every entry is disposed before the list is cleared. Clearing alone would drop
                // the references without disposing what each property holds.
                MSummaryInformationProperties.ForEach(item => item.Dispose());
                MSummaryInformationProperties.Clear();

            }
            if (MDocSummaryInformationProperties != null)
            {
                MDocSummaryInformationProperties.ForEach(item => item.Dispose());
                // After this the list is empty, so CountDSI reads zero once Dispose has run.
                MDocSummaryInformationProperties.Clear();
            }
        } 
        #endregion

        #region private methods

        /// <summary>
        /// Create a new property if it is not already defined
        /// </summary>
        /// <param name="id">The id.</param>
        /// <param name="vt">The variant type.</param>
        /// <param name="properties">The properties.</param>
        /// <returns>DocProperty that matches the given id or null otherwise</returns>
        private DocProperty GetOrAdd(uint id, VarEnum vt, List<DocProperty> properties)
        {
            // Lookup always comes first, so an existing entry is returned as it is, whatever its
            // variant type. The vt argument only matters when a new entry is made.
            DocProperty returnValue = GetProperty(id, properties);
            // Both conditions must hold before anything is created. With EnableDynamicAddition
            // false, a missing id simply yields null.
            if (returnValue == null && EnableDynamicAddition)
            {
                Variant value = new Variant();
                // Builds an empty variant of the requested type from a null source, to seed the
                // new property.
                value.CopyFromIndirect(null, vt);

                try
                {
                    returnValue = AddOrUpdate(id, ref value, properties);
                }
                finally
                {
                    // Cleared in finally so the temporary variant is released even when
                    // AddOrUpdate throws.
                    value.Clear();
                }
            }

            // Null only when the id was missing and dynamic addition is disabled, or when
            // AddOrUpdate itself returns null.
            return returnValue;
        }

        /// <summary>
        /// Write the property of given id with the given value. If value is null
        /// property of given id will be removed
        /// </summary>
        /// <param name="id">The id.</param>
        /// <param name="vt">The variant type.</param>
        /// <param name="value">The value.</param>
        /// <param name="properties">The properties.</param>
        /// <returns>DocProperty that matches the given id or null otherwise</returns>
        private DocProperty SetOrAddOrRemove(uint id, VarEnum vt, Object value, List<DocProperty> properties)
        {
            // Null is the removal signal, and it is checked before any variant is built. Nullable
            // value types arrive here as null references when they have no value, so the int?,
            // bool? and DateTime? setters also remove through this branch.
            if (value == null)
            {
                Remove(id, properties);
                // Returning null tells callers such as the TotalEditTime setter that there is no
                // entry left to adjust.
                return null;
            }

            Variant variant = new Variant();
            // Converts the boxed value to a variant of the type the accessor chose. The caller
            // decides vt, not the runtime type of value.
            variant.CopyFromIndirect(value, vt);

            try
            {
                return AddOrUpdate(id, ref variant, properties);
            }
            finally
            {
                // Cleared on every path, as in GetOrAdd, so the temporary variant is released
                // whether the write succeeds or throws.
                variant.Clear();
            }
        }
        #endregion

        #region Internal methods

        /// <summary>
        /// Loads the summary set first and the document-summary set second, passing the same
        /// storage, read-only flag and open options to both.
        /// </summary>
        internal bool LoadProperties(NativeMethods.IPropertySetStorage propertySetStorage, bool isReadOnly, FileOpenOptions dwFlags)
        {
            LoadProperties(propertySetStorage, ref IdGuid.FMTID_SummaryInformation, isReadOnly, dwFlags);
            // Only this second load's result is returned. The boolean from the summary load is not
            // used.
            return LoadProperties(propertySetStorage, ref IdGuid.FMTID_DocSummaryInformation, isReadOnly, dwFlags);
        }

        /// <summary>
        /// Saves in the same order as loading and passes commitChanges to both calls.
        /// </summary>
        internal bool SaveProperties(bool commitChanges)
        {
            SaveProperties(ref IdGuid.FMTID_SummaryInformation, commitChanges);
            // As with loading, the returned value comes from the document-summary save alone.
            return SaveProperties(ref IdGuid.FMTID_DocSummaryInformation, commitChanges);
        }

        #endregion

        #region IDisposable Members

        /// <summary>
        /// Releases all the properties held by this instance
        /// </summary>
        public void Dispose()
        {
            // Release all objects
            if (!IsDisposed)
            {
                // Cleanup runs before the flag is set. If Cleaner throws, IsDisposed stays false
                // and a later Dispose call tries again.
                Cleaner();
                IsDisposed = true;
                // This object will be cleaned up by the Dispose method.
                // Therefore, you should call GC.SuppressFinalize to
                // take this object off the finalization queue
                // and prevent finalization code for this object
                // from executing a second time.
                GC.SuppressFinalize(this);
            }
        }

        #endregion

        #region IEnumerable interface implementation

        /// <summary>
        /// Returns an enumerator that iterates through the SummaryInformation properties.
        /// </summary>
        /// <returns>Enumerator.</returns>
        public IEnumerator<DocProperty> GetEnumerator()
        {
            // Just return only SummaryInformation
            return MSummaryInformationProperties.GetEnumerator();
        }

        #endregion

        #region Public Methods
        /// <summary>
        /// Determines whether property is created or not.
        /// </summary>
        /// <param name="id">The id.</param>
        /// <returns>
        ///   <c>true</c> if property is defined; otherwise, <c>false</c>.
        /// </returns>
        public bool IsPropertyDefined(NativeMethods.IdSummaryInformation id)
        {
            // Only checks whether an entry exists and never creates one, so unlike the getters it
            // is unaffected by EnableDynamicAddition.
            return GetProperty((uint)id, MSummaryInformationProperties) != null;
        }

        /// <summary>
        /// Determines whether property is created or not.
        /// </summary>
        /// <param name="id">The id.</param>
        /// <returns>
        ///   <c>true</c> if property is defined; otherwise, <c>false</c>.
        /// </returns>
        public bool IsPropertyDefined(NativeMethods.IdDocSummaryInformation id)
        {
            // Overload for document-summary ids. The enum type the caller passes decides which
            // list is searched.
            return GetProperty((uint)id, MDocSummaryInformationProperties) != null;
        }
        #endregion
    }
}
