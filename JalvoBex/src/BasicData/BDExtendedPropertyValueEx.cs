/*
 * Reads and writes typed extended-property values that are stored as strings on entity records. A
 * single value is resolved through a fallback chain: its own Value, then the DefaultValue of its
 * linked BDExtendedProperty, then the hard-coded table in GetDefaultValue, and finally the
 * caller's default. TypeConverter<T> turns the chosen string into T. The collection overloads find
 * an entry by comparing ExtendedPropertySys with the enum's integer value. TrySetValue only
 * updates entries that already exist, while the AddUpdate methods first create and append a
 * missing entry. The BasicData region reads defaults straight from BDExtendedProperty definitions
 * and skips the hard-coded table.
 */
using HelperLibrary;
using System.Collections.Generic;
using System.Linq;

namespace JalvoBex.BasicData
{
    public static class BDExtendedPropertyValueEx
    {
        /// <summary>
        /// Null and empty strings both count as missing at every step, so an empty Value falls
        /// through to the defaults. The caller's defaultValue is used only when all three sources
        /// are empty, which means a hard-coded entry takes precedence over it. Example: Value ""
        /// with no linked BDExtendedProperty and ExtendedProperty PictureCountdownPeriodInSeconds
        /// yields raw "5", which is then passed to Deserialize.
        /// </summary>
        public static T GetValue<T>(this IBDExtendedPropertyValue epValue, T defaultValue = default(T))
        {
            if (epValue == null)
            {
                return defaultValue;
            }

            var raw = epValue.Value;
            // The linked definition may be null, so it is consulted only when present.
            if (string.IsNullOrEmpty(raw) && epValue.BDExtendedProperty != null)
            {
                raw = epValue.BDExtendedProperty.DefaultValue;
            }

            if (string.IsNullOrEmpty(raw))
            {
                raw = GetDefaultValue(epValue.ExtendedProperty);
            }

            if (string.IsNullOrEmpty(raw))
            {
                return defaultValue;
            }

            return TypeConverter<T>.Deserialize(raw);
        }
        /// <summary>
        /// A null target is ignored silently. Otherwise Value is replaced by the serialized form
        /// from TypeConverter&lt;T&gt;, the same converter GetValue reads with.
        /// </summary>
        public static void SetValue<T>(this IBDExtendedPropertyValue epValue, T value)
        {
            if (epValue == null)
            {
                return;
            }

            epValue.Value = TypeConverter<T>.Serialize(value);
        }

        /// <summary>
        /// Private lookup used by GetValue and TrySetValue. It is chosen over the LINQ overload
        /// because its second argument is the enum, not a predicate. It returns null for a null
        /// collection, and the first match when several entries share the same ExtendedPropertySys.
        /// </summary>
        static IBDExtendedPropertyValue FirstOrDefault(this IEnumerable<IBDExtendedPropertyValue> collection, ExtendedProperties extendedProperty)
        {
            if (collection == null)
            {
                return null;
            }

            return collection.FirstOrDefault(x => x.ExtendedPropertySys == (int)extendedProperty);
        }

        /// <summary>
        /// When no entry matches, the caller's default is returned directly. The hard-coded table
        /// and the definition defaults are therefore consulted only for an entry that exists.
        /// </summary>
        public static T GetValue<T>(this IEnumerable<IBDExtendedPropertyValue> collection, ExtendedProperties extendedProperty, T defaultValue = default(T))
        {
            if (collection == null)
            {
                return defaultValue;
            }

            var ep = collection.FirstOrDefault(extendedProperty);
            if (ep == null)
            {
                return defaultValue;
            }

            return ep.GetValue(defaultValue);
        }

        /// <summary>
        /// Never adds an entry: false means the collection was null or had no matching item, and
        /// nothing was written.
        /// </summary>
        public static bool TrySetValue<T>(this IEnumerable<IBDExtendedPropertyValue> collection, ExtendedProperties extendedProperty, T value)
        {
            if (collection == null)
            {
                return false;
            }

            var ep = collection.FirstOrDefault(extendedProperty);
            if (ep == null)
            {
                return false;
            }

            ep.SetValue(value);
            return true;
        }

        /// <summary>
        /// Upsert. When an entry for the property exists, its value is overwritten and its
        /// CustomColumnSys is left unchanged; otherwise a new entry keyed to customColumnSys is
        /// appended to the list. The list must be non-null, since there is no null check here. The
        /// returned entity is the one now held in the list.
        /// </summary>
        public static BDCustomColumnExtendedProperty AddUpdateValue<T>(this IList<BDCustomColumnExtendedProperty> collection, int customColumnSys, ExtendedProperties extendedProperty, T value)
        {
            var ep = collection.FirstOrDefault(x => x.ExtendedPropertySys == (int)extendedProperty);
            if (ep == null)
            {
                ep = new BDCustomColumnExtendedProperty
                {
                    CustomColumnSys = customColumnSys,
                    ExtendedProperty = extendedProperty,
                };
                collection.Add(ep);
            }
            ep.SetValue(value);
            return ep;
        }

        /// <summary>
        /// Same upsert as the custom-column overload, keyed by questionSys.
        /// </summary>
        public static BDQuestionExtendedProperty AddUpdateValue<T>(this IList<BDQuestionExtendedProperty> collection, int questionSys, ExtendedProperties extendedProperty, T value)
        {
            var ep = collection.FirstOrDefault(x => x.ExtendedPropertySys == (int)extendedProperty);
            if (ep == null)
            {
                ep = new BDQuestionExtendedProperty
                {
                    QuestionSys = questionSys,
                    ExtendedProperty = extendedProperty,
                };
                collection.Add(ep);
            }
            ep.SetValue(value);
            return ep;
        }

        /// <summary>
        /// Same upsert, keyed by questionProfileSys.
        /// </summary>
        public static BDQuestionProfileExtendedProperty AddUpdateValue<T>(this IList<BDQuestionProfileExtendedProperty> collection, int questionProfileSys, ExtendedProperties extendedProperty, T value)
        {
            var ep = collection.FirstOrDefault(x => x.ExtendedPropertySys == (int)extendedProperty);
            if (ep == null)
            {
                ep = new BDQuestionProfileExtendedProperty
                {
                    QuestionProfileSys = questionProfileSys,
                    ExtendedProperty = extendedProperty,
                };
                collection.Add(ep);
            }
            ep.SetValue(value);
            return ep;
        }

        /// <summary>
        /// Like AddUpdateValue, but stores the string as given and skips TypeConverter
        /// serialization. A null or empty value later makes GetValue fall back to the defaults.
        /// </summary>
        public static BDCustomColumnExtendedProperty AddUpdateRawValue(this IList<BDCustomColumnExtendedProperty> collection, int customColumnSys, ExtendedProperties extendedProperty, string value)
        {
            var ep = collection.FirstOrDefault(x => x.ExtendedPropertySys == (int)extendedProperty);
            if (ep == null)
            {
                ep = new BDCustomColumnExtendedProperty
                {
                    CustomColumnSys = customColumnSys,
                    ExtendedProperty = extendedProperty,
                };
                collection.Add(ep);
            }
            ep.Value = value;
            return ep;
        }

        public static BDQuestionExtendedProperty AddUpdateRawValue(this IList<BDQuestionExtendedProperty> collection, int questionSys, ExtendedProperties extendedProperty, string value)
        {
            var ep = collection.FirstOrDefault(x => x.ExtendedPropertySys == (int)extendedProperty);
            if (ep == null)
            {
                ep = new BDQuestionExtendedProperty
                {
                    QuestionSys = questionSys,
                    ExtendedProperty = extendedProperty,
                };
                collection.Add(ep);
            }
            ep.Value = value;
            return ep;
        }

        public static BDQuestionProfileExtendedProperty AddUpdateRawValue(this IList<BDQuestionProfileExtendedProperty> collection, int questionProfileSys, ExtendedProperties extendedProperty, string value)
        {
            var ep = collection.FirstOrDefault(x => x.ExtendedPropertySys == (int)extendedProperty);
            if (ep == null)
            {
                ep = new BDQuestionProfileExtendedProperty
                {
                    QuestionProfileSys = questionProfileSys,
                    ExtendedProperty = extendedProperty,
                };
                collection.Add(ep);
            }
            ep.Value = value;
            return ep;
        }

        /// <summary>
        /// Built-in fallback strings for properties whose entry has no value and whose definition
        /// has no default. Null means there is no built-in default, so the caller's default
        /// applies.
        /// </summary>
        static string GetDefaultValue(ExtendedProperties ep)
        {
            switch (ep)
            {
                case ExtendedProperties.EnableVisitorNameSearchTypeAhead:
                case ExtendedProperties.EnableCompanySearchTypeAhead:
                case ExtendedProperties.DocumentViewerAcceptanceMode:
                case ExtendedProperties.SignatureExistenceMode:
                case ExtendedProperties.PictureExistenceMode:
                case ExtendedProperties.AllowUserToSkipIfWatchedVideoWithAnotherPerson:
                case ExtendedProperties.AllowUserToHaveMediaControls:
                case ExtendedProperties.PlayVideoImmediately:
                case ExtendedProperties.DoNotShowVideoIfWatchedWithIn:
                case ExtendedProperties.WebPageViewerUrlMode:
                    return "1";
                case ExtendedProperties.AllowUserToSkipIfWatchedVideoWithAnotherPersonPeriod:
                case ExtendedProperties.DoNotShowVideoIfWatchedWithInPeriod:
                    return "30";
                case ExtendedProperties.PictureCountdownPeriodInSeconds:
                    return "5";
                default:
                    return null;
            }
        }


        #region BasicData
        /// <summary>
        /// Looks up the definition by its ExtendedProperty enum rather than by integer id. It
        /// returns the caller's default for a null collection or when nothing matches.
        /// </summary>
        public static T GetDefaultValue<T>(this IEnumerable<BDExtendedProperty> collection, ExtendedProperties extendedProperty, T defaultValue = default(T))
        {
            if (collection == null)
            {
                return defaultValue;
            }

            var item = collection.FirstOrDefault(x => x.ExtendedProperty == extendedProperty);
            if (item == null)
            {
                return defaultValue;
            }
            return item.GetDefaultValue(defaultValue);
        }

        /// <summary>
        /// Reads only the definition's DefaultValue. Unlike GetValue it never consults the
        /// hard-coded table, so a null or empty value yields defaultValue.
        /// </summary>
        public static T GetDefaultValue<T>(this BDExtendedProperty epValue, T defaultValue = default(T))
        {
            if (epValue == null)
            {
                return defaultValue;
            }

            var raw = epValue.DefaultValue;
            if (string.IsNullOrEmpty(raw))
            {
                return defaultValue;
            }

            return TypeConverter<T>.Deserialize(raw);
        }
        #endregion
    }
}
