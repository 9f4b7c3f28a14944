using System;
using System.Linq;
using System.Linq.Expressions;

namespace Renvivik.Attributes.Qvalent {
    //------------------------------------------------------------------
    /// <summary>
    /// This classModel attribute marks records a property is required when passing to Qvalent.
    /// </summary>
    [AttributeUsage(AttributeTargets.Property)]
    public class QvalentAttribute : Attribute {
        //----------------------------------------------------------------------
        /// <summary>
        /// The Name of the QVP parameter when constructing QVP Requests.
        /// </summary>
        public string ParameterName { get; set; }

        //----------------------------------------------------------------------
        /// <summary>
        /// A flag indicating if this parameter is required or not.
        /// </summary>
        public bool Required { get; set; }

        //----------------------------------------------------------------------
        /// <summary>
        /// Constructor assigning to <c>ParameterName</c> and setting <c>Required</c> to passed parameter.
        /// </summary>
        /// <param name="ParameterName">The name to assign to <c>ParameterName</c> property.</param>
        /// <param name="Required">The flag to assign to Required.</param>
        public QvalentAttribute(string ParameterName, bool Required) {
            // Required stays as given; the single-argument overload below leaves it false.
            this.ParameterName = ParameterName;
            this.Required = Required;
        }

        //----------------------------------------------------------------------
        public QvalentAttribute(string ParameterName) {
            // Marking a property with only a name makes the parameter optional.
            this.ParameterName = ParameterName;
            this.Required = false;
        }
    }


    //------------------------------------------------------------------
    /// <summary>
    /// This is an extension for quick access to <c>QvalentAttribute</c> properties.
    /// </summary>
    public static class QvalentAttributeExtensions {
        //----------------------------------------------------------------------
        /// <summary>
        /// Return the <c>ParameterName</c> of the <c>PropertyInfo.LambdaExpression</c> passed.
        /// </summary>
        /// <param name="value">
        /// A <c>LambdaExpression</c> taking a <c>PropertyInfo</c> along the lines of
        /// <c>pi => pi.property</c>
        /// </param>
        /// <returns>
        /// The <c>ParameterName</c> of the <c>QvalentAttribute</c> declared against the
        /// <c>PropertyInfo</c> object.
        /// </returns>
        /// <exception cref="System.Exception">
        /// If <c>QvalentAttribute</c> cannot be found against the <c>PropertyInfo</c> object, an
        /// exception is thrown.
        /// </exception>
        public static string IAttrQvalentParam<T1, T2>(this T1 obj, Expression<Func<T1, T2>> value) {
            // The expression body must be a direct member access such as x => x.Prop; any other
            // shape makes the cast yield null and this line throws a NullReferenceException before
            // the attribute check runs.
            QvalentAttribute attr = (value.Body as MemberExpression).Member.GetCustomAttributes(typeof(QvalentAttribute), true).FirstOrDefault() as QvalentAttribute;
            // A member without the attribute lands here, so a missing marker fails loudly instead
            // of sending an unnamed parameter.
            if (attr == null) {
                // This message names IQvalentParam even when called from the Required lookup, so
                // the text alone does not show which helper failed.
                throw new Exception("QvalentAttributeExtensions > IQvalentParam > Attribute could not be found in object.");
            }
            // The name is returned as declared, so an empty or null name passed to the constructor
            // comes back unchanged.
            return attr.ParameterName;
        }

        //----------------------------------------------------------------------
        /// <summary>
        /// Return the <c>Required</c> flag of the <c>PropertyInfo.LambdaExpression</c> passed.
        /// </summary>
        /// <param name="value">
        /// A <c>LambdaExpression</c> taking a <c>PropertyInfo</c> along the lines of
        /// <c>pi => pi.property</c>
        /// </param>
        /// <returns>
        /// The <c>Required</c> flag of the <c>QvalentAttribute</c> declared against the
        /// <c>PropertyInfo</c> object.
        /// </returns>
        /// <exception cref="System.Exception">
        /// If <c>QvalentAttribute</c> cannot be found against the <c>PropertyInfo</c> object, an
        /// exception is thrown.
        /// </exception>
        public static bool IAttrQvalentRequired<T1, T2>(this T1 obj, Expression<Func<T1, T2>> value) {
            // Same lookup as the name helper: inherit is true and only the first match is used, so
            // only a direct member access works here.
            QvalentAttribute attr = (value.Body as MemberExpression).Member.GetCustomAttributes(typeof(QvalentAttribute), true).FirstOrDefault() as QvalentAttribute;
            if (attr == null) {
                throw new Exception("QvalentAttributeExtensions > IQvalentParam > Attribute could not be found in object.");
            }
            // An optional parameter and a missing attribute never share a result here: the first
            // returns false, the second throws.
            return attr.Required;
        }
    }
}
