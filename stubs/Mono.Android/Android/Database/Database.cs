// Stand-in for Android's Android.Database (Mono.Android): ICursor and an in-memory MatrixCursor (what DownloadManager and
// content providers answer), ContentObserver.
using System;
using System.Collections.Generic;
using System.Linq;
using Android.Runtime;

namespace Android.Database
{
    public enum FieldType { Null = 0, Integer = 1, Float = 2, String = 3, Blob = 4 }

    public interface ICursor : IJavaObject
    {
        int Count { get; }
        int Position { get; }
        int ColumnCount { get; }
        bool IsClosed { get; }
        bool IsAfterLast { get; }
        bool IsBeforeFirst { get; }
        bool IsFirst { get; }
        bool IsLast { get; }
        string[] GetColumnNames();
        int GetColumnIndex(string columnName);
        int GetColumnIndexOrThrow(string columnName);
        string GetColumnName(int columnIndex);
        bool MoveToFirst();
        bool MoveToLast();
        bool MoveToNext();
        bool MoveToPrevious();
        bool MoveToPosition(int position);
        bool Move(int offset);
        bool IsNull(int columnIndex);
        FieldType GetType(int columnIndex);
        string GetString(int columnIndex);
        int GetInt(int columnIndex);
        long GetLong(int columnIndex);
        short GetShort(int columnIndex);
        float GetFloat(int columnIndex);
        double GetDouble(int columnIndex);
        byte[] GetBlob(int columnIndex);
        void Close();
    }

    [Register("android/database/MatrixCursor", DoNotGenerateAcw = true)]
    public class MatrixCursor : Java.Lang.Object, ICursor
    {
        readonly string[] mColumns;
        readonly List<object[]> mRows = new List<object[]>();
        int mPos = -1;

        public MatrixCursor(string[] columnNames) { mColumns = columnNames ?? new string[0]; }

        public void AddRow(object[] columnValues)
        {
            if (columnValues.Length != mColumns.Length) throw new Java.Lang.IllegalArgumentException("columnNames.length = " + mColumns.Length + ", columnValues.length = " + columnValues.Length);
            mRows.Add(columnValues.ToArray());
        }

        public int Count => mRows.Count;
        public int Position => mPos;
        public int ColumnCount => mColumns.Length;
        public bool IsClosed { get; private set; }
        public bool IsAfterLast => mRows.Count == 0 || mPos >= mRows.Count;
        public bool IsBeforeFirst => mRows.Count == 0 || mPos < 0;
        public bool IsFirst => mPos == 0 && mRows.Count > 0;
        public bool IsLast => mRows.Count > 0 && mPos == mRows.Count - 1;
        public string[] GetColumnNames() => mColumns.ToArray();
        /// <summary>
        /// Names must match exactly here, whereas Android's cursors ignore case and compare only
        /// the part after the last dot of a qualified name.
        /// </summary>
        public int GetColumnIndex(string columnName) => Array.IndexOf(mColumns, columnName);
        public int GetColumnIndexOrThrow(string columnName) { var i = GetColumnIndex(columnName); if (i < 0) throw new Java.Lang.IllegalArgumentException("column '" + columnName + "' does not exist"); return i; }
        public string GetColumnName(int columnIndex) => mColumns[columnIndex];

        public bool MoveToPosition(int position)
        {
            if (position >= mRows.Count) { mPos = mRows.Count; return false; }
            if (position < 0) { mPos = -1; return false; }
            mPos = position;
            return true;
        }
        public bool Move(int offset) => MoveToPosition(mPos + offset);
        public bool MoveToFirst() => MoveToPosition(0);
        public bool MoveToLast() => MoveToPosition(mRows.Count - 1);
        public bool MoveToNext() => MoveToPosition(mPos + 1);
        public bool MoveToPrevious() => MoveToPosition(mPos - 1);

        object Value(int column)
        {
            if (IsClosed) throw new Java.Lang.IllegalStateException("cursor is closed");
            if (mPos < 0 || mPos >= mRows.Count) throw new CursorIndexOutOfBoundsException("Index " + mPos + " requested, with a size of " + mRows.Count);
            return mRows[mPos][column];
        }

        public bool IsNull(int columnIndex) => Value(columnIndex) == null;
        /// <summary>
        /// Any value that is not null, a byte array, a string, a float or a double counts as
        /// Integer here, whereas Android reports String for everything other than its integer
        /// types.
        /// </summary>
        public FieldType GetType(int columnIndex) => Value(columnIndex) switch
        {
            null => FieldType.Null,
            byte[] _ => FieldType.Blob,
            string _ => FieldType.String,
            float _ or double _ => FieldType.Float,
            _ => FieldType.Integer,
        };
        public string GetString(int columnIndex) => Value(columnIndex) is object o ? Convert.ToString(o, System.Globalization.CultureInfo.InvariantCulture) : null;
        /// <summary>
        /// A string that does not parse gives 0 here, where Android throws NumberFormatException; a
        /// double is rounded to the nearest value here, where Android truncates it.
        /// </summary>
        public long GetLong(int columnIndex) => Value(columnIndex) switch { null => 0, string s => long.TryParse(s, out var l) ? l : 0, object o => Convert.ToInt64(o) };
        public int GetInt(int columnIndex) => unchecked((int)GetLong(columnIndex));
        public short GetShort(int columnIndex) => unchecked((short)GetLong(columnIndex));
        public double GetDouble(int columnIndex) => Value(columnIndex) switch { null => 0, string s => double.TryParse(s, System.Globalization.NumberStyles.Float, System.Globalization.CultureInfo.InvariantCulture, out var d) ? d : 0, object o => Convert.ToDouble(o) };
        public float GetFloat(int columnIndex) => (float)GetDouble(columnIndex);
        public byte[] GetBlob(int columnIndex) => Value(columnIndex) as byte[];
        public void Close() => IsClosed = true;
    }

    public class CursorIndexOutOfBoundsException : Java.Lang.IndexOutOfBoundsException
    {
        public CursorIndexOutOfBoundsException(string message) : base(message) { }
    }

    [Register("android/database/ContentObserver", DoNotGenerateAcw = true)]
    public abstract class ContentObserver : Java.Lang.Object
    {
        /// <summary>
        /// The handler is ignored.
        /// </summary>
        protected ContentObserver(Android.OS.Handler handler) { }
        public virtual void OnChange(bool selfChange) { }
    }
}
