using UnityEngine;

/// <summary>
/// Rows of columns; each cell is an index into GetLevelSectionNames().
/// </summary>
public abstract class NoPattern : MonoBehaviour
{
    [System.Serializable]
    public class Row
    {
        public int[] mColumns;
    }

    public Row[] mRows;

    public abstract string[] GetLevelSectionNames();

    public string GetTypeName(int inRow, int inColumn)
    {
        return GetLevelSectionNames()[mRows[inRow].mColumns[inColumn]];
    }
}
