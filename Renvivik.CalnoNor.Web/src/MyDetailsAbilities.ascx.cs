/*
 * Control base for ability details that maps an ability-level type name to its enum index; for
 * example, "STR" gives 2.
 */
using System;
using System.Web.UI.WebControls;
using Renvivik.Common.SynComPort;
using Renvivik.CalnoNor.Manager;
using Renvivik.Common;
using Renvivik.Extensions;

namespace Renvivik.CalnoNor.Web
{
    public class MyDetailsAbilitiesUctrl : PortalMyDetailsUctrl
    {
        protected enum AbilityLevelTypeEnum
        {
            BIT = 0,
            SKILLLEVEL = 1,
            STR = 2,
            INT = 3
        }

        protected int GetViewAbilityLevelTypeActiveIndex(object abilityLevelType)
        {
            string at = abilityLevelType.IToString();
            // Enum.Parse here is case-sensitive and throws on a name that is not a member.
            AbilityLevelTypeEnum t = (AbilityLevelTypeEnum)Enum.Parse(typeof(AbilityLevelTypeEnum), at);
            return (int)t;
        }
    }
}
