/*
 * Returns an enum value's Description text, for example "2 POINTS" for StatType.Pts2, or the
 * value's name when it has none.
 */
using System.ComponentModel;
using System.Reflection;

namespace ScoreboardRENNOBEXStats.Helpers
{
    public static class Util
    {
        public static string GetDescription<T>(T value)
        {
            var field = typeof(T).GetField(value.ToString());
            return field?.GetCustomAttribute<DescriptionAttribute>()?.Description ?? value.ToString();
        }
    }
}
