using System;
using System.Linq;
using System.Linq.Expressions;

namespace Renvivik.Attributes.ConfigFile
{
    //------------------------------------------------------------------
    /// <summary>
    /// This classModel attribute marks records a property is required when passing to ConfigFile.
    /// </summary>
    [AttributeUsage(AttributeTargets.Property)]
    public class ConfigFileAttribute : Attribute
    {
        //----------------------------------------------------------------------
        /// <summary>
        /// The Name of the Config parameter when constructing Config Request.
        /// </summary>
        public string Key { get; set; }

        /// <summary>
        /// An empty string unless a constructor taking DefaultValue supplies one; those
        /// constructors store null unchanged.
        /// </summary>
        public string DefaultValue { get; set; }

        /// <summary>
        /// True for every constructor that does not take this flag, so an empty value is allowed
        /// unless the attribute says otherwise.
        /// </summary>
        public bool AllowEmptyFlag { get; set; }

        //----------------------------------------------------------------------
        public ConfigFileAttribute(string Key)
        {
            this.Key = Key;
            // An empty string rather than null, so callers reading the default get no null from
            // the key-only form.
            this.DefaultValue = "";
            this.AllowEmptyFlag = true;
        }

        //----------------------------------------------------------------------
        public ConfigFileAttribute(string Key, bool AllowEmptyFlag)
        {
            this.Key = Key;
            // Only the empty flag is set by the caller; the default is still the empty string.
            this.DefaultValue = "";
            this.AllowEmptyFlag = AllowEmptyFlag;
        }

        //----------------------------------------------------------------------
        public ConfigFileAttribute(string Key, string DefaultValue)
        {
            this.Key = Key;
            // A string default paired with the bool overload means ("Key", "true") takes this
            // form, not the flag form.
            this.DefaultValue = DefaultValue;
            this.AllowEmptyFlag = true;
        }

        //----------------------------------------------------------------------
        public ConfigFileAttribute(string Key, string DefaultValue, bool AllowEmptyFlag)
        {
            this.Key = Key;
            this.DefaultValue = DefaultValue;
            this.AllowEmptyFlag = AllowEmptyFlag;
        }
    }


    //------------------------------------------------------------------
    /// <summary>
    /// This is an extension for quick access to <c>ConfigFileAttribute</c> properties.
    /// </summary>
    public static class ConfigFileAttributeExtensions
    {
        //----------------------------------------------------------------------
        /// <summary>
        /// Return the <c>Key</c> of the <c>PropertyInfo.LambdaExpression</c> passed.
        /// </summary>
        /// <param name="value">
        /// A <c>LambdaExpression</c> taking a <c>PropertyInfo</c> along the lines of
        /// <c>pi => pi.property</c>
        /// </param>
        /// <returns>
        /// The <c>Key</c> of the <c>ConfigFileAttribute</c> declared against the
        /// <c>PropertyInfo</c> object.
        /// </returns>
        /// <exception cref="System.Exception">
        /// If <c>ConfigFileAttribute</c> cannot be found against the <c>PropertyInfo</c> object, an
        /// exception is thrown.
        /// </exception>
        public static string IAttrConfigKey<T>(this T obj, Expression<Func<T, string>> value)
        {
            // The selector is typed to return string, so this Key lookup only accepts string
            // properties written as x => x.Prop; any other body shape makes the cast null and
            // throws a NullReferenceException.
            ConfigFileAttribute attr = (value.Body as MemberExpression).Member.GetCustomAttributes(typeof(ConfigFileAttribute), true).FirstOrDefault() as ConfigFileAttribute;

            if (attr == null)
                throw new Exception("ConfigFileAttributeExtensions > IAttrConfigKeyParam > Attribute could not be found in object.");

            return attr.Key;
        }

        //----------------------------------------------------------------------
        public static string IAttrConfigDefaultValue<T>(this T obj, Expression<Func<T, string>> value)
        {
            // Reads the attribute on the selected property, not the property's value, so the
            // result is the declared default whatever the object holds.
            ConfigFileAttribute attr = (value.Body as MemberExpression).Member.GetCustomAttributes(typeof(ConfigFileAttribute), true).FirstOrDefault() as ConfigFileAttribute;

            if (attr == null)
                throw new Exception("ConfigFileAttributeExtensions > IAttrConfigKeyParam > Attribute could not be found in object.");

            return attr.DefaultValue;
        }

        //----------------------------------------------------------------------
        public static bool IAttrConfigAllowEmptyFlag<T>(this T obj, Expression<Func<T, bool>> value)
        {
            // The selector must return bool, so this only reaches bool properties, even though
            // AllowEmptyFlag is stored on the attribute and not on the property's value.
            ConfigFileAttribute attr = (value.Body as MemberExpression).Member.GetCustomAttributes(typeof(ConfigFileAttribute), true).FirstOrDefault() as ConfigFileAttribute;

            // All three helpers give the same IAttrConfigKeyParam message, so the text alone does
            // not say which lookup failed.
            if (attr == null)
                throw new Exception("ConfigFileAttributeExtensions > IAttrConfigKeyParam > Attribute could not be found in object.");

            return attr.AllowEmptyFlag;
        }
    }
}
