/*
 * Keeps values that a program changes while it runs (a window's state, size and place ...) from
 * one run to the next. Each ConfigurationFiles value is an XML file in the user's local
 * application data folder of the program; a value is stored under a section and a key with its
 * type and its invariant text (its TypeConverter), and every Set writes the file at once.
 */
using System;
using System.ComponentModel;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using System.Xml.Linq;

namespace GarteRen.WF.Configuration
{
    public sealed class ManagerDynamicConfiguration
    {
        /// <summary>
        /// The files the values are kept in.
        /// </summary>
        public enum ConfigurationFiles
        {
            /// <summary>
            /// The settings of the whole program.
            /// </summary>
            Application
        }

        private const string ELEMENT_ROOT = "configuration";
        private const string ELEMENT_SECTION = "section";
        private const string ELEMENT_VALUE = "add";
        private const string ATTRIBUTE_NAME = "name";
        private const string ATTRIBUTE_KEY = "key";
        private const string ATTRIBUTE_TYPE = "type";
        private const string ATTRIBUTE_VALUE = "value";

        private static readonly object _sync = new object();
        private static ManagerDynamicConfiguration _instance;

        private readonly string _directoryPath;

        private ManagerDynamicConfiguration()
        {
            _directoryPath = Application.LocalUserAppDataPath;
        }

        public static ManagerDynamicConfiguration Instance()
        {
            lock (_sync)
            {
                if (_instance == null)
                {
                    _instance = new ManagerDynamicConfiguration();
                }

                return _instance;
            }
        }

        /// <summary>
        /// Reads the value of key in section; false when none was stored or its type no longer
        /// exists.
        /// </summary>
        public bool Get(ConfigurationFiles file, string section, string key, out object value)
        {
            value = null;

            lock (_sync)
            {
                XElement element = FindValue(Load(file), section, key);
                if (element == null)
                {
                    return false;
                }

                Type type = Type.GetType((string)element.Attribute(ATTRIBUTE_TYPE));
                if (type == null)
                {
                    return false;
                }

                value = TypeDescriptor.GetConverter(type).ConvertFromInvariantString((string)element.Attribute(ATTRIBUTE_VALUE));
                return true;
            }
        }

        /// <summary>
        /// Stores value under key in section and writes the file.
        /// </summary>
        public void Set(ConfigurationFiles file, string section, string key, object value)
        {
            if (value == null)
            {
                throw new ArgumentNullException("value");
            }

            lock (_sync)
            {
                XDocument document = Load(file);
                XElement element = FindValue(document, section, key);

                if (element == null)
                {
                    XElement sectionElement = document.Root.Elements(ELEMENT_SECTION).FirstOrDefault(item => (string)item.Attribute(ATTRIBUTE_NAME) == section);
                    if (sectionElement == null)
                    {
                        sectionElement = new XElement(ELEMENT_SECTION, new XAttribute(ATTRIBUTE_NAME, section));
                        document.Root.Add(sectionElement);
                    }

                    element = new XElement(ELEMENT_VALUE, new XAttribute(ATTRIBUTE_KEY, key));
                    sectionElement.Add(element);
                }

                element.SetAttributeValue(ATTRIBUTE_TYPE, value.GetType().AssemblyQualifiedName);
                element.SetAttributeValue(ATTRIBUTE_VALUE, TypeDescriptor.GetConverter(value.GetType()).ConvertToInvariantString(value));
                document.Save(GetFilePath(file));
            }
        }

        private XDocument Load(ConfigurationFiles file)
        {
            string filePath = GetFilePath(file);
            return File.Exists(filePath) ? XDocument.Load(filePath) : new XDocument(new XElement(ELEMENT_ROOT));
        }

        private static XElement FindValue(XDocument document, string section, string key)
        {
            return document.Root.Elements(ELEMENT_SECTION)
                .Where(item => (string)item.Attribute(ATTRIBUTE_NAME) == section)
                .Elements(ELEMENT_VALUE)
                .FirstOrDefault(item => (string)item.Attribute(ATTRIBUTE_KEY) == key);
        }

        /// <summary>
        /// E.g. ...\AppData\Local\Company\Product\1.0.0.0\Application.config.
        /// </summary>
        private string GetFilePath(ConfigurationFiles file)
        {
            return Path.Combine(_directoryPath, file + ".config");
        }
    }
}
