/*
 * Helpers for distinguished names and LDAP strings. Split cuts a string at a delimiter but skips
 * delimiters inside double quotes or after a backslash. GetDNComponents applies Split twice, on
 * commas and then on equals signs, to produce trimmed name and value pairs; GetRdnFromDN,
 * GetPartialDN, TryGetFirstDcCn and IsValidDNFormat build on that parsing. The two escaping
 * methods replace listed characters with a backslash and two hexadecimal digits, one for search
 * filter values and one for paths. All methods are static and keep no state.
 */
using System;
using System.Collections.Generic;
using System.DirectoryServices.ActiveDirectory;
using System.Linq;
using System.Text;

namespace GarteRen.WF.Controls.DirectoryServices.ActiveDirectory
{
    /// <summary>
    /// Metody ogólnego zastosowania umożliwiające obsługę technologii DirectoryServices, w szczególności dla Active
    /// Directory.
    /// </summary>
    internal class Utils
    {
        /// <summary>
        /// Each component needs exactly one unquoted, unescaped equals sign, and both halves must
        /// be non-empty after trimming; otherwise ArgumentException is thrown. An empty string
        /// produces an empty array, and escapes and quotes stay in the values as written.
        /// </summary>
        internal static Component[] GetDNComponents(string distinguishedName)
        {
            // Example: cn=a\,b,dc=x yields the two pieces cn=a\,b and dc=x, because the escaped
            // comma does not split.
            String[] dnComponents = Split(distinguishedName, ',');
            Component[] components = new Component[dnComponents.Length];
            for (int count = 0; count < dnComponents.Length; count++)
            {
                // cn=a=b splits into three parts here and fails the check below.
                String[] dcComponents = Split(dnComponents[count], '=');
                if (dcComponents.Length != 2)
                {
                    throw new ArgumentException(
                        "The specified distinguished name has an invalid format.", "distinguishedName");
                }

                components[count].Name = dcComponents[0].Trim();
                if (components[count].Name.Length == 0)
                {
                    throw new ArgumentException(
                        "The specified distinguished name has an invalid format.", "distinguishedName");
                }

                components[count].Value = dcComponents[1].Trim();
                if (components[count].Value.Length == 0)
                {
                    throw new ArgumentException(
                        "The specified distinguished name has an invalid format.", "distinguishedName");
                }
            }
            return components;
        }

        /// <summary>
        /// Because of trimming, spaces around the equals sign are dropped, so cn = a ,dc=b gives
        /// cn=a. An empty name yields zero components, and indexing [0] then throws
        /// IndexOutOfRangeException.
        /// </summary>
        internal static String GetRdnFromDN(String distinguishedName)
        {
            Component[] tempComponent = GetDNComponents(distinguishedName);

            return tempComponent[0].Name + "=" + tempComponent[0].Value;
        }

        /// <summary>
        /// Rejoins components from startingIndex onward: for cn=a,ou=b,dc=c with 1 the result is
        /// ou=b,dc=c. An index at or past the component count gives an empty string, and a negative
        /// index throws IndexOutOfRangeException.
        /// </summary>
        internal static String GetPartialDN(String distinguishedName, Int32 startingIndex)
        {
            String tempDN = "";

            Component[] comp = GetDNComponents(distinguishedName);

            for (Int32 count = startingIndex; count < comp.Length; count++)
            {
                if (count == startingIndex)
                {
                    tempDN = comp[count].Name + "=" + comp[count].Value;
                }
                else
                {
                    tempDN = tempDN + "," + comp[count].Name + "=" + comp[count].Value;
                }
            }

            return tempDN;
        }

        /// <summary>
        /// Tries to extract the values of the first dc and cn entries from a distinguished name.
        /// For example, returns foo and bar for cn=bar,dc=foo,dc=com. 
        /// </summary>
        /// <param name="distinguishedName">Name to search from.</param>
        /// <param name="dc">DC of the first dc value, such as foo for cn=boo,dc=foo,dc=com.</param>
        /// <param name="cn">CN of the first CN entry, such as boo for cn=boo,dc=foo,dc=com.</param>
        /// <returns>False if the format is wrong.</returns>
        internal static Boolean TryGetFirstDcCn(String distinguishedName, out String dc, out String cn)
        {
            // Both outputs start as null so they are defined on every return path.
            dc = cn = null;
            // Any exception is swallowed and turned into false, including one from a null name or
            // a missing dc or cn entry. dc may already be set when the cn lookup fails, so the
            // outputs are meaningful only after a true result.
            try
            {
                if (distinguishedName.ToLower().StartsWith("ldap"))
                {
                    distinguishedName = distinguishedName.Substring(distinguishedName.IndexOf("//", StringComparison.Ordinal) + 2);
                    Int32 slashPosition = distinguishedName.IndexOf('/');
                    if (slashPosition > -1)
                    {
                        distinguishedName = distinguishedName.Substring(slashPosition + 1);
                    }
                }

                List<Component> dnComponents = new List<Component>(GetDNComponents(distinguishedName));
                // First takes the leftmost component whose trimmed name matches, ignoring case:
                // for cn=a,dc=b,dc=c the outputs are dc b and cn a.
                dc = dnComponents.First((item) => (item.Name.ToLower() == "dc")).Value;
                cn = dnComponents.First((item) => (item.Name.ToLower() == "cn")).Value;
                return (true);
            }
            catch
            {
            }
            return (false);
        }
        
        internal static void GetDomainAndUsername(DirectoryContext context,
            out String userName, out String domain, out String userNameAndDomain)
        {
            userName = context.UserName;
            domain = null;
            userNameAndDomain = null;

            if (String.IsNullOrEmpty(userName))
            {
                return;
            }

            // see if the domain information is there, it should be of the form domain\username
            Int32 index = userName.IndexOf('\\');
            if (index == -1)
            {
                // no domain info, just return the original username
                return;
            }

            domain = userName.Substring(0, index);
            userName = userName.Substring(index + 1);
            userNameAndDomain = domain + "\\" + userName;
        }

        /// <summary>
        /// Runs the same checks as GetDNComponents but returns false instead of throwing. An
        /// unclosed quote still makes Split throw ArgumentException, and a null name throws
        /// NullReferenceException.
        /// </summary>
        internal static Boolean IsValidDNFormat(String distinguishedName)
        {
            String[] dnComponents = Split(distinguishedName, ',');
            Component[] components = new Component[dnComponents.Length];
            for (int count = 0; count < dnComponents.Length; count++)
            {
                String[] dcComponents = Split(dnComponents[count], '=');
                if (dcComponents.GetLength(0) != 2)
                {
                    return false;
                }

                components[count].Name = dcComponents[0].Trim();
                if (components[count].Name.Length == 0)
                {
                    return false;
                }

                components[count].Value = dcComponents[1].Trim();
                if (components[count].Value.Length == 0)
                {
                    return false;
                }
            }
            return true;
        }

        internal static String[] Split(String distinguishedName, Char delim)
        {
            List<String> list = new List<String>();
            Boolean openQuote = false;
            Int32 tokenStart = 0;
            // Walks the string once while tracking where the current token starts. A backslash
            // skips the next character, so an escaped delimiter or quote neither splits nor
            // toggles quoting, and the escape stays in the token.
            for (Int32 i = 0; i < distinguishedName.Length; i++)
            {
                switch (distinguishedName[i])
                {
                    case '\"':
                        // Quotes only toggle the quoting state; they remain part of the token.
                        openQuote = !openQuote;
                        break;
                    case '\\':
                        // The bound check leaves a trailing backslash in place instead of stepping
                        // past the end.
                        if (i < (distinguishedName.Length - 1))
                        {
                            i++;
                        }
                        break;
                    default:
                        // Example: a,"b,c",d split on a comma gives a, "b,c" and d.
                        if ((distinguishedName[i] == delim) && !openQuote)
                        {
                            list.Add(distinguishedName.Substring(tokenStart, i - tokenStart));
                            tokenStart = i + 1;
                        }
                        break;
                }

                // The last token is added when the final character is reached, even if that
                // character was the one skipped after a backslash. This runs after the delimiter
                // case, so a trailing delimiter adds an empty token: a, gives a and an empty
                // string. An empty input never enters the loop and returns an empty array.
                if (i == (distinguishedName.Length - 1))
                {
                    if (openQuote)
                    {
                        // A quote left open at the end of the string is rejected.
                        throw new ArgumentException(
                            "The specified distinguished name has an invalid format.", "distinguishedName");
                    }
                    list.Add(distinguishedName.Substring(tokenStart, (i - tokenStart) + 1));
                }
            }
            return list.ToArray();
        }

        /// <summary>
        /// Escapes a filter value according to the table in section 3.1, RFC 2254.
        /// </summary>
        /// <remarks>This is necessary so that the user does not specify the escape himself.</remarks>
        internal static String GetEscapedFilterValue(String filterValue)
        {
            // Example: a*b(c) becomes a\2Ab\28c\29. When none of the four characters occurs, the
            // same string instance is returned without copying.
            Int32 index = filterValue.IndexOfAny(new char[] { '(', ')', '*', '\\' });
            if (index == -1)
            {
                return (filterValue);
            }

            // Doubling the length only sets a starting capacity; the builder grows when most
            // characters expand to three.
            StringBuilder temp = new StringBuilder(filterValue.Length * 2);
            // The prefix before the first special character is copied in one step, and the loop
            // resumes at that character.
            temp.Append(filterValue.Substring(0, index));
            for (int i = index; i < filterValue.Length; i++)
            {
                switch (filterValue[i])
                {
                    case '(':
                        temp.Append("\\28");
                        break;

                    case ')':
                        temp.Append("\\29");
                        break;

                    case '*':
                        temp.Append("\\2A");
                        break;

                    case '\\':
                        temp.Append("\\5C");
                        break;

                    default:
                        temp.Append(filterValue[i]);
                        break;
                }
            }
            return temp.ToString();
        }

        /// <summary>
        /// Escapes special characters of a path, such as '/' and '\', as hexadecimal codes.
        /// </summary>
        internal static String GetEscapedPath(String originalPath)
        {
            // Each listed character, including carriage return, line feed, equals and slash,
            // becomes a backslash plus two uppercase hexadecimal digits: a,b/c becomes a\2Cb\2Fc.
            Int32 index = originalPath.IndexOfAny(
                new char[] { ',', '+', '"', '\\', '<', '>', ';', '\r', '\n', '=', '/' });
            // As in the filter version, an input without listed characters is returned as the same
            // instance.
            if (index == -1)
            {
                return (originalPath);
            }

            StringBuilder temp = new StringBuilder(originalPath.Length * 2);
            temp.Append(originalPath.Substring(0, index));

            for (int i = index; i < originalPath.Length; i++)
            {
                switch (originalPath[i])
                {
                    case ',':
                        temp.Append("\\2C");
                        break;

                    case '+':
                        temp.Append("\\2B");
                        break;

                    case '\"':
                        temp.Append("\\22");
                        break;

                    case '\\':
                        temp.Append("\\5C");
                        break;

                    case '<':
                        temp.Append("\\3C");
                        break;

                    case '>':
                        temp.Append("\\3E");
                        break;

                    case ';':
                        temp.Append("\\3B");
                        break;

                    case '\r':
                        temp.Append("\\0D");
                        break;

                    case '\n':
                        temp.Append("\\0A");
                        break;

                    case '=':
                        temp.Append("\\3D");
                        break;

                    case '/':
                        temp.Append("\\2F");
                        break;

                    default:
                        temp.Append(originalPath[i]);
                        break;
                }
            }
            return temp.ToString();
        }
    }
}
