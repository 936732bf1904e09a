/*
 * The stats an informer can show; each Description is the text Util.GetDescription returns for
 * that value.
 */
using System.ComponentModel;

namespace ScoreboardRENNOBEXStats.Models
{
    public enum StatType
    {
        [Description("2 POINTS")] Pts2,
        [Description("3 POINTS")] Pts3,
        [Description("FREE THROWS")] FreeThrows,
        [Description("POINTS IN THE PAINT")] PtsPaint,
        [Description("ASSISTS")] Assist,
        [Description("REBOUNDS")] Rebound
    }
}
