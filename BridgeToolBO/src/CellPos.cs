/*
 * Holds one spreadsheet row and column position as strings, both empty by default.
 */
namespace BridgeTool.BO
{
    public class CellPos
    {
        public string Rowno = "";
        public string Colno = "";
    }
}
