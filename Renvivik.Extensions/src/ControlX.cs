/*
 * Helpers for walking an ASP.NET WebForms control tree. IGetControls and IFindControlById search
 * downward through Controls. IGetNamingContainer and IGetTopNamingContainer climb upward through
 * NamingContainer. Type checks compare the exact runtime type, so subclasses of the requested type
 * never match.
 */
using System;
using System.Collections.Generic;
using System.Web.UI;

namespace Renvivik.Extensions
{
    public static class ControlX
    {
        /// <summary>
        /// This is a lazy iterator, so nothing runs until the result is enumerated. Results come
        /// depth first: when recursiveFlag is set, each child is checked and then everything inside
        /// it, before the next sibling.
        /// </summary>
        public static IEnumerable<T> IGetControls<T>(this Control control, bool recursiveFlag, Func<T, bool> additionalCheck) where T : Control
        {
            if (control == null)
            {
                yield break;


            }

            if (!control.HasControls())
            {
                yield break;
            }

            foreach (Control c in control.Controls)
            {
                // The match is by exact type, so asking for WebControl will not return a TextBox,
                // which derives from it.
                if (c.GetType() == typeof(T))
                {
                    if (additionalCheck == null || additionalCheck(c as T))
                    {
                        yield return c as T;

                    }

                }
                if (recursiveFlag)
                {
                    var innerCtls = c.IGetControls<T>(recursiveFlag, additionalCheck);
                    if (innerCtls.IAny())
                    {
                        foreach (T ctl in innerCtls)
                        {
                            yield return ctl;


                        }

                    }
                }
            }


        }

        /// <summary>
        /// Checks the control itself first, so a control of exactly type T returns itself.
        /// Otherwise it climbs naming containers until one is exactly T. It returns null at the top
        /// of the chain, or when a control is its own naming container, which stops endless
        /// recursion.
        /// </summary>
        public static T IGetNamingContainer<T>(this Control aControl) where T : Control
        {

            if (aControl == null)
            {

                return null;


            }

            if (aControl.GetType() == typeof(T))
            {
                return aControl as T;
            }
            if (aControl.NamingContainer == null)
            {



                return null;
            }
            if (aControl.NamingContainer == aControl)
            {

                return null;
            }


            return aControl.NamingContainer.IGetNamingContainer<T>();


        }

        /// <summary>
        /// Climbs until it reaches a control with no naming container and returns that control; a
        /// control with none returns itself. A null argument throws.
        /// </summary>
        public static Control IGetTopNamingContainer(this Control aControl)
        {
            if (aControl.NamingContainer == null)
            {
                return aControl;
            }

            return aControl.NamingContainer.IGetTopNamingContainer();

        }

        /// <summary>
        /// Depth-first search that compares IDs case-insensitively under the current culture, so
        /// "Name" finds "name". The first match in tree order wins, and the result is null when
        /// nothing matches.
        /// </summary>
        public static Control IFindControlById(this ControlCollection controls, string idToFind)
        {
            if (controls == null)
            {
                return null;

            }


            foreach (Control control in controls)
            {
                if (string.Equals(control.ID, idToFind, StringComparison.CurrentCultureIgnoreCase))
                {
                    return control;

                }

                if (control.HasControls())
                {

                    Control childControl = control.Controls.IFindControlById(idToFind);
                    if (childControl != null)
                    {
                        return childControl;

                    }

                }
            }
            return null;
        }
    }
}
