/*
 * Walks XML elements and renames a serialized class. Elements named after the source class, or
 * after its ArrayOf form, get the destination class name, and element namespaces whose last path
 * segment is the source namespace get the destination namespace instead. Namespace declarations on
 * each element are rewritten as well. Child elements are handled by recursion, so one call on the
 * top-level elements covers the whole tree.
 */
using GarteRen.WF.Properties;
using System;
using System.Collections.Generic;
using System.Xml.Linq;
using System.Xml.Schema;
using System.Xml.Serialization;
using System.Management;

namespace GarteRen.WF.Runtime.Serialization
{
    public class SerializerHelper
    {
        #region RenameNamespace
        /// <summary>
        /// Changes the given elements in place and returns nothing; element names are compared
        /// case-sensitively, and only namespace declarations are matched without regard to case.
        /// </summary>
        public static void RenameNamespace(IEnumerable<XElement> elements, string sourceClassName, string sourceClassNamespace, string destinationClassName, string destinationClassNamespace)
        {
            string destinationElementNamespace = "";
            string destinationElementName = "";

            foreach (XElement element in elements)
            {
                //Update Element
                if (element.Name.NamespaceName.Length > 0)
                {
                    // Only the text after the last '/' is compared: with sourceClassNamespace Old
                    // and destinationClassNamespace New, a/b/Old becomes a/b/New, while a
                    // namespace with no '/' is left alone.
                    int periodIndex = element.Name.NamespaceName.LastIndexOf("/");
                    if (periodIndex > -1 && element.Name.NamespaceName.Substring(periodIndex + 1) == sourceClassNamespace)
                    {
                        destinationElementNamespace = element.Name.NamespaceName.Substring(0, periodIndex + 1) + destinationClassNamespace;
                        // Inside a matched namespace, ArrayOfWidget and Widget (for a source class
                        // named Widget) take the destination class name; any other element keeps
                        // its local name and only changes namespace.
                        if (element.Name.LocalName == "ArrayOf" + sourceClassName)
                        {
                            destinationElementName = string.Format("{{{0}}}ArrayOf{1}", destinationElementNamespace, destinationClassName);
                        }
                        else if (element.Name.LocalName == sourceClassName)
                        {
                            destinationElementName = string.Format("{{{0}}}{1}", destinationElementNamespace, destinationClassName);
                        }
                        else
                        {
                            destinationElementName = string.Format("{{{0}}}{1}", destinationElementNamespace, element.Name.LocalName);
                        }

                        // The {namespace}name string converts implicitly to an XName, which sets
                        // the namespace and the local name together.
                        element.Name = destinationElementName;
                    }
                }
                else
                {
                    // Elements with no namespace are renamed only by class name and stay without a
                    // namespace.
                    if (element.Name.LocalName == "ArrayOf" + sourceClassName)
                    {
                        destinationElementName = string.Format("ArrayOf{0}", destinationClassName);
                        element.Name = destinationElementName;
                    }
                    else if (element.Name.LocalName == sourceClassName)
                    {
                        destinationElementName = string.Format("{0}", destinationClassName);
                        element.Name = destinationElementName;
                    }
                }

                //Update Namespace
                if (element.HasAttributes)
                {
                    foreach (XAttribute attribute in element.Attributes())
                    {
                        // Declarations match by a case-insensitive suffix rather than by a whole
                        // segment: with source Old, both a/b/Old and a/b/MyOld become a/b/New, and
                        // a value with no '/' is replaced outright.
                        if (attribute.IsNamespaceDeclaration && attribute.Value.EndsWith(sourceClassNamespace, StringComparison.OrdinalIgnoreCase))
                        {
                            int periodIndex = attribute.Value.LastIndexOf("/");
                            if (periodIndex > -1)
                            {
                                destinationElementNamespace = attribute.Value.Substring(0, periodIndex + 1) + destinationClassNamespace;
                            }
                            else
                            {
                                destinationElementNamespace = destinationClassNamespace;
                            }
                            attribute.Value = destinationElementNamespace;
                        }
                    }
                }

                if (element.HasElements)
                {
                    // The same arguments are passed down, so renaming applies at every depth of
                    // the tree.
                    RenameNamespace(element.Elements(), sourceClassName, sourceClassNamespace, destinationClassName, destinationClassNamespace);
                }
            }
        }
        #endregion
    }
}
