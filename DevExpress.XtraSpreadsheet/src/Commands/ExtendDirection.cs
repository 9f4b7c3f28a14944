/*
 * The straight directions take 0 to 3, and the diagonal ones take 4 to 7.
 */
namespace DevExpress.XtraSpreadsheet.Commands {
    public enum ExtendDirection {
        Up = 0,
        Down = 1,
        Left = 2,
        Right = 3,
        UpRight = 4,
        UpLeft = 5,
        DownRight = 6,
        DownLeft = 7
    }
}
