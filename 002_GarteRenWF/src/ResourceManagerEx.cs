/*
 * Helpers for a ResourceManager: the name of a resource property given by a lambda, a lookup by
 * such a lambda, the neutral culture of the resources, and attaching or removing the resource set
 * that the manager uses for a culture. Attaching puts a resource embedded in the manager's
 * assembly under a culture, so that lookups in that culture read it without a satellite assembly.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq.Expressions;
using System.Reflection;
using System.Resources;
using GarteRen.WF.Controls.Reflection;

namespace GarteRen.WF
{
    public static class ResourceManagerEx
    {
        /// <summary>
        /// The name of the property the lambda reads, e.g. () => Resources.help_16x16 gives
        /// "help_16x16".
        /// </summary>
        public static string GetPropertyName<T>(Expression<Func<T>> property)
        {
            return PropertyInfoEx.GetPropertyName(property);
        }

        /// <summary>
        /// The text of the resource that the lambda names, in the given culture.
        /// </summary>
        public static string GetString<T>(ResourceManager resourceManager, Expression<Func<T>> property, CultureInfo culture)
        {
            return resourceManager.GetString(GetPropertyName(property), culture);
        }

        /// <summary>
        /// The culture named by the NeutralResourcesLanguage attribute of the manager's assembly,
        /// or the invariant culture when it has none.
        /// </summary>
        public static CultureInfo GetNeutralResourceCulture(ResourceManager resourceManager)
        {
            Assembly assembly = GetMainAssembly(resourceManager);
            NeutralResourcesLanguageAttribute attribute = assembly == null ? null :
                (NeutralResourcesLanguageAttribute)Attribute.GetCustomAttribute(assembly, typeof(NeutralResourcesLanguageAttribute));
            if (attribute == null || string.IsNullOrEmpty(attribute.CultureName))
                return CultureInfo.InvariantCulture;
            return new CultureInfo(attribute.CultureName);
        }

        /// <summary>
        /// Makes the manager read the embedded resource resourceName (e.g.
        /// "GarteRen.WF.Properties.Resources.resources") for culture; nothing happens when the
        /// assembly has no such resource.
        /// </summary>
        public static void AttachResource(ResourceManager resourceManager, string resourceName, CultureInfo culture)
        {
            Assembly assembly = GetMainAssembly(resourceManager);
            Stream stream = assembly == null ? null : assembly.GetManifestResourceStream(resourceName);
            if (stream == null)
                return;
            ResourceSet resourceSet = new ResourceSet(stream);
            lock (resourceManager)
            {
                IDictionary resourceSets = GetResourceSets(resourceManager);
                resourceSets[culture.Name] = resourceSet;
                ClearLastUsedResourceCache(resourceManager);
            }
        }

        /// <summary>
        /// Drops the resource sets the manager holds for the given culture names, so that the next
        /// lookup in those cultures loads them again.
        /// </summary>
        public static void RemoveResources(ResourceManager resourceManager, string[] cultureNames)
        {
            lock (resourceManager)
            {
                IDictionary resourceSets = GetResourceSets(resourceManager);
                foreach (string cultureName in cultureNames)
                    resourceSets.Remove(cultureName);
                ClearLastUsedResourceCache(resourceManager);
            }
        }

        private static Assembly GetMainAssembly(ResourceManager resourceManager)
        {
            FieldInfo field = typeof(ResourceManager).GetField("MainAssembly", BindingFlags.Instance | BindingFlags.NonPublic);
            return (Assembly)field.GetValue(resourceManager);
        }

        /// <summary>
        /// The table of resource sets by culture name that the manager reads before loading one.
        /// </summary>
        private static IDictionary GetResourceSets(ResourceManager resourceManager)
        {
            foreach (FieldInfo field in typeof(ResourceManager).GetFields(BindingFlags.Instance | BindingFlags.NonPublic))
            {
                if (field.FieldType == typeof(Dictionary<string, ResourceSet>))
                {
                    IDictionary resourceSets = (IDictionary)field.GetValue(resourceManager);
                    if (resourceSets == null)
                    {
                        resourceSets = new Dictionary<string, ResourceSet>();
                        field.SetValue(resourceManager, resourceSets);
                    }
                    return resourceSets;
                }
            }
            FieldInfo hashtable = typeof(ResourceManager).GetField("ResourceSets", BindingFlags.Instance | BindingFlags.NonPublic);
            return (IDictionary)hashtable.GetValue(resourceManager);
        }

        private static void ClearLastUsedResourceCache(ResourceManager resourceManager)
        {
            FieldInfo field = typeof(ResourceManager).GetField("_lastUsedResourceCache", BindingFlags.Instance | BindingFlags.NonPublic);
            if (field != null)
                field.SetValue(resourceManager, Activator.CreateInstance(field.FieldType, true));
        }
    }
}
