/*
 * Looks up, reads and writes object properties by name through reflection, and collects the
 * properties of interface types. Every name-based path passes through GetProperty(obj, name,
 * flags) or the generic GetProperty<T>. These first run VerifyData, which rejects a null object, a
 * null name, or a name that is blank after trimming. HasProperty, GetValue<T> and SetValue then
 * work on the PropertyInfo that comes back. Overloads without a flags argument use DefaultFlags,
 * which searches instance and static, public and non-public members and ignores case.
 * GetPropertyName and GetInterfaceProperties stand apart and skip the name validation.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Linq.Expressions;
using GarteRen.WF.Controls.Globalization;
using GarteRen.WF.Globalization;

namespace GarteRen.WF.Controls.Reflection
{
    /// <summary>
    /// Zapewnia jednolity dostęp do właściwości obiektów. Umożliwia zarządzanie właściwościami obiektów bez względu
    /// na ich źródło interfejsu. Źródło może bazować na deklaracjach właściwości, interfejsie COM lub na interfejsie
    /// IDispatch.
    /// </summary>
    internal static class PropertyInfoEx
    {
        /// <summary>
        /// Wartość wyliczeniowa dla domyślnych atrybutów wyszukiwania właściwości obiektów.
        /// </summary>
        public const BindingFlags DefaultFlags =
            BindingFlags.Instance |
            BindingFlags.Static |
            BindingFlags.Public |
            BindingFlags.NonPublic |
            BindingFlags.IgnoreCase;

        /// <summary>
        /// Sprawdza właściwość obiektu czy wszystkie powiązane parametry mają poprawne wartości lub zgłasza 
        /// wyjątek <see cref="ArgumentException"/>.
        /// </summary>
        /// <param name="propertyName">Nazwa szukanej właściwości obiektu.</param>
        /// <exception cref="System.ArgumentEmptyException"></exception>
        /// <exception cref="System.ArgumentNullException"></exception>
        private static void VerifyData(String propertyName)
        {
            // Warunki:
            // brak informacji o właściwości
            if (propertyName == null) throw new ArgumentNullException("propertyName");
            // właściwość jest pustym łańcuchem
            if (propertyName.Trim() == "") throw new ArgumentEmptyException("propertyName");
        }

        /// <summary>
        /// Sprawdza właściwość obiektu czy wszystkie powiązane parametry mają poprawne wartości lub zgłasza 
        /// wyjątek <see cref="ArgumentException"/>.
        /// </summary>
        /// <param name="obj">Szukany obiekt.</param>
        /// <param name="propertyName">Szukana właściwość obiektu.</param>
        /// <exception cref="System.ArgumentNullException"></exception>
        /// <exception cref="System.ArgumentEmptyException"></exception>
        private static void VerifyData(Object obj, String propertyName)
        {
            // Warunki:
            // brak informacji o obiekcie
            if (obj == null) throw new ArgumentNullException("obj");
            // sprawdzanie jeszcze o nazwę właściwości
            VerifyData(propertyName);
        }
        #region ::: WYMAGANE NAZWA WŁAŚCIWOŚCI :::
        /// <summary>
        /// Określa, czy obiekt określony posiada właściwość określoną.
        /// </summary>
        /// <param name="obj">Szukany obiekt.</param>
        /// <param name="propertyName">Urzywając wielkości przedmiotowej nazwa właściwości do wyszukiwania.</param>
        /// <returns>True jeżeli właściwość obiektu istnieje; w przeciwnym razie false.</returns>
        /// <exception cref="System.ArgumentNullException">
        /// Parametr obj ma wartość odwołania null.
        /// - lub -
        /// Parametr propertyName ma wartość odwołania null.
        /// </exception>
        /// <exception cref="System.ArgumentEmptyException">
        /// Parametr propertyName ma wartość Empty.
        /// </exception>
        public static Boolean HasProperty(Object obj, String propertyName)
        {
            // Delegates with DefaultFlags, so the answer comes from a case-insensitive search over
            // public and non-public, instance and static properties. A missing property gives
            // false, but a null object or a null or blank name throws instead of returning false.
            try
            {
                return ((PropertyInfoEx.GetProperty(obj, propertyName, PropertyInfoEx.DefaultFlags)) != null);
            }
            catch
            {
                // The bare rethrow keeps the original exception and stack trace.
                // ArgumentNullException, ArgumentEmptyException or AmbiguousMatchException
                // therefore reach the caller unchanged, and the same pattern repeats in the
                // methods below.
                throw;
            }
        }

        /// <summary>
        /// Określa, czy obiekt określony posiada właściwość określoną.
        /// </summary>
        /// <param name="obj">Szukany obiekt.</param>
        /// <param name="propertyName">Urzywając wielkości przedmiotowej nazwa właściwości do wyszukiwania.</param>
        /// <param name="flags">
        /// Bitowana kombinacja wartości <see cref="BindingFlags"/> służąca do określenia, w jaki sposób jest
        /// prowadzone wyszukiwanie. 
        /// </param>
        /// <returns>True jeżeli właściwość obiektu istnieje; w przeciwnym razie false.</returns>
        /// <exception cref="System.ArgumentNullException">
        /// Parametr obj ma wartość odwołania null.
        /// - lub -
        /// Parametr propertyName ma wartość odwołania null.
        /// </exception>
        /// <exception cref="System.ArgumentEmptyException">
        /// Parametr propertyName ma wartość Empty.
        /// </exception>
        public static Boolean HasProperty(Object obj, String propertyName, BindingFlags flags)
        {
            // zbadanie czy obiekt ma właściwość spełniającą warunki wyszukiwania
            try
            {
                // zwrócenie informacji o istnieniu właściwości
                return ((PropertyInfoEx.GetProperty(obj, propertyName, flags)) != null);
            }
            catch
            {
                throw;
            }
        }

        /// <summary>
        /// Pobiera właściwość określonego obiektu.
        /// </summary>
        /// <param name="obj">Szukany obiekt.</param>
        /// <param name="propertyName">Urzywając wielkości przedmiotowej nazwa właściwości do wyszukiwania.</param>
        /// <returns>
        /// Obiekt <see cref="System.Reflection.PropertyInfo"/> reprezentujący właściwość publiczną
        /// nazwaną wartością parametru <paramref name="propertyName"/>, jeżeli zostanie odnaleziona; w przeciwnym 
        /// razie odwołanie o wartości null.
        /// </returns>
        /// <exception cref="System.ArgumentNullException">
        /// Parametr obj ma wartość odwołania null.
        /// - lub -
        /// Parametr propertyName ma wartość odwołania null.
        /// </exception>
        /// <exception cref="System.ArgumentEmptyException">
        /// Parametr propertyName ma wartość Empty.
        /// </exception>
        public static PropertyInfo GetProperty(Object obj, String propertyName)
        {
            // pobranie informacji o właściwości obiektu
            try
            {
                // Resolves against the runtime type of obj, not the type declared at the call
                // site: a Button passed as Object still exposes Button's own properties.
                return (PropertyInfoEx.GetProperty(obj, propertyName, PropertyInfoEx.DefaultFlags));
            }
            catch
            {
                // When obj is null or the name is null or blank, the exception raised by
                // VerifyData reaches the caller through this catch exactly as thrown.
                throw;
            }
        }

        /// <summary>
        /// Pobiera właściwość określonego typu.
        /// </summary>
        /// <typeparam name="T">Zdefiniowany typ przechowujący właściwość.</typeparam>
        /// <param name="propertyName">Urzywając wielkości przedmiotowej nazwa właściwości do wyszukiwania.</param>
        /// <returns>
        /// Obiekt <see cref="System.Reflection.PropertyInfo"/> reprezentujący właściwość publiczną
        /// nazwaną wartością parametru <paramref name="propertyName"/>, jeżeli zostanie odnaleziona; w przeciwnym 
        /// razie odwołanie o wartości null.
        /// </returns>
        /// <exception cref="System.ArgumentNullException">
        /// Parametr propertyName ma wartość odwołania null.
        /// </exception>
        /// <exception cref="System.ArgumentEmptyException">
        /// Parametr propertyName ma wartość Empty.
        /// </exception>
        public static PropertyInfo GetProperty<T>(String propertyName)
        {
            // sprawdzanie poprawności danych
            try
            {
                // Only the name is checked, since no instance exists. The lookup uses typeof(T),
                // the type argument fixed at compile time, so properties declared only on a
                // derived type are not found.
                PropertyInfoEx.VerifyData(propertyName);
                // ściąganie informacji z pamięci
                return (typeof(T).GetProperty(propertyName, PropertyInfoEx.DefaultFlags));
            }
            catch
            {
                throw;
            }
        }

        /// <summary>
        /// Pobiera właściwość określonego obiektu.
        /// </summary>
        /// <param name="obj">Szukany obiekt.</param>
        /// <param name="propertyName">Urzywając wielkości przedmiotowej nazwa właściwości do wyszukiwania.</param>
        /// <param name="flags">
        /// Bitowana kombinacja wartości <see cref="BindingFlags"/> służąca do określenia, w jaki sposób jest
        /// prowadzone wyszukiwanie. 
        /// </param>
        /// <returns>
        /// Obiekt <see cref="System.Reflection.PropertyInfo"/> reprezentujący właściwość publiczną
        /// nazwaną wartością parametru <paramref name="propertyName"/>, jeżeli zostanie odnaleziona; w przeciwnym 
        /// razie odwołanie o wartości null.
        /// </returns>
        /// <exception cref="System.ArgumentNullException">
        /// Parametr obj ma wartość odwołania null.
        /// - lub -
        /// Parametr propertyName ma wartość odwołania null.
        /// </exception>
        /// <exception cref="System.ArgumentEmptyException">
        /// Parametr propertyName ma wartość Empty.
        /// </exception>
        public static PropertyInfo GetProperty(Object obj, String propertyName, BindingFlags flags)
        {
            // sprawdzanie poprawności danych
            try
            {
                // Validation runs before obj.GetType(), so a null obj never surfaces as
                // NullReferenceException. If more than one property matches the flags, such as two
                // names differing only in case under IgnoreCase, Type.GetProperty throws
                // AmbiguousMatchException. Flags lacking both Instance and Static, or both Public
                // and NonPublic, match nothing and give null.
                PropertyInfoEx.VerifyData(obj, propertyName);
                // ściąganie informacji z pamięci
                return (obj.GetType().GetProperty(propertyName, flags));
            }
            catch
            {
                throw;
            }
        }

        /// <summary>
        /// Pobiera właściwość określonego typu.
        /// </summary>
        /// <typeparam name="T">Zdefiniowany typ przechowujący właściwość.</typeparam>
        /// <param name="propertyName">Urzywając wielkości przedmiotowej nazwa właściwości do wyszukiwania.</param>
        /// <param name="flags">
        /// Bitowana kombinacja wartości <see cref="BindingFlags"/> służąca do określenia, w jaki sposób jest
        /// prowadzone wyszukiwanie. 
        /// </param>
        /// <returns>
        /// Obiekt <see cref="System.Reflection.PropertyInfo"/> reprezentujący właściwość publiczną
        /// nazwaną wartością parametru <paramref name="propertyName"/>, jeżeli zostanie odnaleziona; w przeciwnym 
        /// razie odwołanie o wartości null.
        /// </returns>
        /// <exception cref="System.ArgumentNullException">
        /// Parametr propertyName ma wartość odwołania null.
        /// </exception>
        /// <exception cref="System.ArgumentEmptyException">
        /// Parametr propertyName ma wartość Empty.
        /// </exception>
        public static PropertyInfo GetProperty<T>(String propertyName, BindingFlags flags)
        {
            // sprawdzanie poprawności danych
            try
            {
                // Same as GetProperty<T>(name) but with the caller's flags; no instance is
                // involved, so both static and instance properties of T can be described.
                PropertyInfoEx.VerifyData(propertyName);
                // ściąganie informacji z pamięci
                return (typeof(T).GetProperty(propertyName, flags));
            }
            catch
            {
                throw;
            }
        }

        /// <summary>
        /// Pobiera zadeklarowaną wartość z właściwości określonego obiektu.
        /// </summary>
        /// <typeparam name="T">Zdefiniowany typ pobieranej wartości.</typeparam>
        /// <param name="obj">Szukany obiekt.</param>
        /// <param name="propertyName">Urzywając wielkości przedmiotowej nazwa właściwości do wyszukiwania.</param>
        /// <returns>
        /// Zwrócona wartość z określonej właściwości.
        /// </returns>
        /// <exception cref="System.ArgumentException">
        /// Właściwość nie istnieje w danym obiekcie.
        /// - lub -
        /// Właściwość nie posiada możliwości odczytu wartości.
        /// </exception>
        /// <exception cref="System.ArgumentNullException">
        /// Parametr obj ma wartość odwołania null.
        /// - lub -
        /// Parametr propertyName ma wartość odwołania null.
        /// </exception>
        /// <exception cref="System.ArgumentEmptyException">
        /// Parametr propertyName ma wartość Empty.
        /// </exception>
        public static T GetValue<T>(Object obj, String propertyName)
        {
            // pobranie wartości właściwości
            try
            {
                // Goes through GetValue<T> with flags, which casts the boxed result to T. For
                // value types the cast must match the property type: an Int32 property read as
                // Int64 throws InvalidCastException, while reading it as Int32 or Object works.
                return (PropertyInfoEx.GetValue<T>(obj, propertyName, PropertyInfoEx.DefaultFlags));
            }
            catch
            {
                throw;
            }
        }

        /// <summary>
        /// Pobiera zadeklarowaną wartość z właściwości określonego obiektu.
        /// </summary>
        /// <typeparam name="T">Zdefiniowany typ pobieranej wartości.</typeparam>
        /// <param name="obj">Szukany obiekt.</param>
        /// <param name="propertyName">Urzywając wielkości przedmiotowej nazwa właściwości do wyszukiwania.</param>
        /// <param name="flags">
        /// Bitowana kombinacja wartości <see cref="BindingFlags"/> służąca do określenia, w jaki sposób jest
        /// prowadzone wyszukiwanie. 
        /// </param>
        /// <returns>
        /// Zwrócona wartość z określonej właściwości.
        /// </returns>
        /// <exception cref="System.ArgumentException">
        /// Właściwość nie istnieje w danym obiekcie.
        /// - lub -
        /// Właściwość nie posiada możliwości odczytu wartości.
        /// </exception>
        /// <exception cref="System.ArgumentNullException">
        /// Parametr obj ma wartość odwołania null.
        /// - lub -
        /// Parametr propertyName ma wartość odwołania null.
        /// </exception>
        /// <exception cref="System.ArgumentEmptyException">
        /// Parametr propertyName ma wartość Empty.
        /// </exception>
        public static T GetValue<T>(Object obj, String propertyName, BindingFlags flags)
        {
            // pobieranie danych
            try
            {
                // odpytywanie o właściwość
                PropertyInfo propertyInfo = PropertyInfoEx.GetProperty(obj, propertyName, flags);
                // obiekt nie ma właściwości określonej przez programistę
                if (propertyInfo == null)
                {
                    // A missing property is reported as ArgumentException rather than as a null
                    // result. String.Format inserts propertyName into the text stored under the
                    // ObjectNotHaveProperty key.
                    throw (new ArgumentException(
                        String.Format(
                            ResourcesLanguage.GetString(ResourcesLanguage.ObjectNotHaveProperty), 
                            propertyName), "propertyName"));
                }
                // właściwość za odczyt nie odpowiada
                else if (!propertyInfo.CanRead)
                {
                    // A property with only a setter is rejected before any read. The index
                    // arguments passed to the read are null, so it targets a non-indexed property.
                    // An exception thrown inside the getter arrives wrapped in
                    // TargetInvocationException.
                    throw (new ArgumentException(String.Format(
                        ResourcesLanguage.GetString(ResourcesLanguage.PropertyIsWriteOnly), propertyName),
                        "propertyName"));
                }
                // zwrócenie informacji
                return ((T)propertyInfo.GetValue(obj, null));
            }
            catch
            {
                throw;
            }
        }

        /// <summary>
        /// Ustawia właściwość określonego obiektu przy użyciu podanej wartości.
        /// </summary>
        /// <param name="obj">Szukany obiekt.</param>
        /// <param name="value">Nowa wartość właściwości.</param>
        /// <param name="propertyName">Urzywając wielkości przedmiotowej nazwa właściwości do wyszukiwania.</param>
        /// <exception cref="System.ArgumentException">
        /// Właściwość nie istnieje w danym obiekcie.
        /// - lub -
        /// Właściwość nie posiada możliwości zapisu wartości.
        /// </exception>
        /// <exception cref="System.ArgumentNullException">
        /// Parametr obj ma wartość odwołania null.
        /// - lub -
        /// Parametr propertyName ma wartość odwołania null.
        /// </exception>
        /// <exception cref="System.ArgumentEmptyException">
        /// Parametr propertyName ma wartość Empty.
        /// </exception>
        public static void SetValue(Object obj, Object value, String propertyName)
        {
            // The arguments come in the order object, value, name. Swapping value and name still
            // compiles when the value is a string, and the value would then be looked up as a
            // property name.
            try
            {
                // przypisanie wartości
                PropertyInfoEx.SetValue(obj, value, propertyName, PropertyInfoEx.DefaultFlags);
            }
            catch
            {
                throw;
            }
        }

        /// <summary>
        /// Ustawia właściwość określonego obiektu przy użyciu podanej wartości.
        /// </summary>
        /// <param name="obj">Szukany obiekt.</param>
        /// <param name="value">Nowa wartość właściwości.</param>
        /// <param name="propertyName">Urzywając wielkości przedmiotowej nazwa właściwości do wyszukiwania.</param>
        /// <param name="flags">
        /// Bitowana kombinacja wartości <see cref="BindingFlags"/> służąca do określenia, w jaki sposób jest
        /// prowadzone wyszukiwanie. 
        /// </param>
        /// <exception cref="System.ArgumentException">
        /// Właściwość nie istnieje w danym obiekcie.
        /// - lub -
        /// Właściwość nie posiada możliwości zapisu wartości.
        /// </exception>
        /// <exception cref="System.ArgumentNullException">
        /// Parametr obj ma wartość odwołania null.
        /// - lub -
        /// Parametr propertyName ma wartość odwołania null.
        /// </exception>
        /// <exception cref="System.ArgumentEmptyException">
        /// Parametr propertyName ma wartość Empty.
        /// </exception>
        public static void SetValue(
            Object obj, Object value, String propertyName, BindingFlags flags)
        {
            // Runs the same lookup as GetValue<T>, so flags that find nothing lead to the
            // missing-property exception rather than to a silent no-op.
            try
            {
                // odpytywanie o właściwość
                PropertyInfo propertyInfo = PropertyInfoEx.GetProperty(obj, propertyName, flags);
                // obiekt nie ma właściwości określonej przez programistę
                if (propertyInfo == null)
                {
                    // Mirrors the read path: a missing property and a property without a setter
                    // each throw ArgumentException naming propertyName before any assignment is
                    // tried.
                    throw (new ArgumentException(String.Format(
                        ResourcesLanguage.GetString(ResourcesLanguage.ObjectNotHaveProperty), propertyName),
                        "propertyName"));
                }
                // właściwość za zapis nie odpowiada
                else if (!propertyInfo.CanWrite)
                {
                    // A getter-only property is refused here. A value whose type cannot be
                    // assigned to the property makes the reflection call below throw
                    // ArgumentException, and an exception from the setter itself arrives wrapped
                    // in TargetInvocationException.
                    throw (new ArgumentException(String.Format(
                        ResourcesLanguage.GetString(ResourcesLanguage.PropertyIsReadOnly), propertyName),
                        "propertyName"));
                }
                // przypisanie wartości
                propertyInfo.SetValue(obj, value, null);
            }
            catch
            {
                throw;
            }
        }

        /// <summary>
        /// Pobiera nazwę właściwości wskazanej w wyrażeniu lambda.
        /// </summary>
        /// <typeparam name="T">Typ wartości właściwości.</typeparam>
        /// <param name="property">Wyrażenie wskazujące właściwość.</param>
        /// <returns>Nazwa właściwości.</returns>
        public static String GetPropertyName<T>(Expression<Func<T>> property)
        {
            // pobieranie nazwy właściwości
            LambdaExpression lambda = (LambdaExpression)property;
            // Expects a lambda whose body is a member access, such as () => item.Count, and
            // returns the member's name, here Count.
            MemberExpression memberExpression;
            // A Convert node wraps the body when the member's type differs from T. For example,
            // GetPropertyName<Object>(() => item.Count) with an Int32 Count has the body
            // Convert(item.Count), and its operand holds the member.
            if (lambda.Body is UnaryExpression)
            {
                UnaryExpression unaryExpression = (UnaryExpression)(lambda.Body);
                // The operand is cast without a check, so a Convert around anything other than a
                // member access throws InvalidCastException.
                memberExpression = (MemberExpression)(unaryExpression.Operand);
            }
            else
            {
                // Any other body, such as a method call or a constant, fails this cast with
                // InvalidCastException. A field access also passes, so the returned name need not
                // belong to a property.
                memberExpression = (MemberExpression)(lambda.Body);
            }
            // Only the last member's name is returned: for () => a.B.C the result is C, not a
            // path.
            return memberExpression.Member.Name;
        }
        #endregion
        #region ::: WIELE WŁAŚCIWOŚCI :::
        /// <summary>
        /// Searches public members only; without NonPublic and IgnoreCase this differs from
        /// DefaultFlags used by the methods above.
        /// </summary>
        public static PropertyInfo[] GetInterfaceProperties(Type interfaceType, Boolean includeBase)
        {
            return PropertyInfoEx.GetInterfaceProperties(
                interfaceType, includeBase, (BindingFlags.Instance | BindingFlags.Static | BindingFlags.Public));
        }

        /// <summary>
        /// A null type, or a type that is not an interface, yields an empty array instead of an
        /// exception.
        /// </summary>
        public static PropertyInfo[] GetInterfaceProperties(Type interfaceType,
            Boolean includeBase, BindingFlags flags)
        {
            // zmienne pomocnicze
            List<PropertyInfo> result = new List<PropertyInfo>();
            // sprawdzanie poprawności danych
            if ((interfaceType != null) && (interfaceType.IsInterface))
            {
                // Type.GetProperties on an interface returns only the properties it declares
                // itself, never those of its base interfaces, which is why the loop below is
                // needed.
                PropertyInfo[] properties = interfaceType.GetProperties(flags);
                if (properties.Length != 0)
                {
                    result.AddRange(properties);
                }
                // czy zwrócić także właściwości interfejsów bazowych?
                if (includeBase)
                {
                    // zwracanie elementów 
                    foreach (Type type in interfaceType.GetInterfaces())
                    {
                        // GetInterfaces on an interface lists every interface it inherits,
                        // directly or further up, so one pass covers the whole hierarchy. The
                        // result holds the interface's own properties first, then each base's
                        // properties in the order GetInterfaces returns them.
                        properties = type.GetProperties(flags);
                        if (properties.Length != 0)
                        {
                            result.AddRange(properties);
                        }
                    }
                }
            }
            // No duplicates are removed, so a property redeclared with new in a derived interface
            // appears once for each interface that declares it.
            return (result.ToArray());
        }
        #endregion
    }
}
