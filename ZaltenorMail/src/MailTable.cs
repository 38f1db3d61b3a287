/*
 * Keeps mail headers as rows of a DataTable, shows them to views through a DataView over the same
 * table, and serves them to code as an ICollection<MailHeader>. _DeployTable creates nineteen
 * columns in a fixed order, and _HeaderToRow and _RowToHeader read and write them by position, so
 * that order binds the three together. Reads never hand back stored objects: each lookup or
 * enumeration builds a new MailHeader from a row. Begin, Commit and Rollback bracket bulk changes;
 * outside them each Add or Remove accepts its change at once, and only Commit and Clear raise
 * DataUpdated.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.IO;
using Zaltenor.Toys;

namespace Zaltenor.Mail
{
    /// <summary>
    /// Class represented mail list container.
    /// Container has columns same with <see cref="MailHeader"/>, so convert from row to header is provided.
    /// </summary>
    /// <remarks>
    /// There is a column which is not useful for view, but it needed to calculate Message Id to works with cache. 
    /// Id column is hidden with mapping type, but List view methods provides the way to get it.
    /// </remarks>
    public class MailTable : IMailTable, ICollection<MailHeader>
    {
        /// <summary>
        /// Turns each DataRow into a new MailHeader as MoveNext advances, so editing a returned
        /// header never changes the table. Current is null before the first MoveNext and after the
        /// last row.
        /// </summary>
        public class TableEnumerator : IEnumerator<MailHeader>
        {
            private MailHeader _current;
            private System.Collections.IEnumerator _table_enum;
            private string dateFormat;

            public TableEnumerator(System.Collections.IEnumerator tabel_enumerator, string dateFormat)
            {
                this.dateFormat = dateFormat;
                _table_enum = tabel_enumerator;
            }

            public MailHeader Current
            {
                get { return _current; }
            }

            public void Dispose()
            {
                _table_enum = null;
            }
            object System.Collections.IEnumerator.Current
            {
                get { return _current; }
            }

            /// <summary>
            /// Signals the end by leaving _current null, so the return value and Current always
            /// agree.
            /// </summary>
            public bool MoveNext()
            {
                if (!_table_enum.MoveNext())
                    _current = null;
                else
                {
                    _current = new MailHeader(dateFormat);
                    _RowToHeader(_table_enum.Current as DataRow, ref _current);
                }
                return (null != _current);
            }

            public void Reset()
            {
                _current = null;
                _table_enum.Reset();
            }
        }


        private DataTable _data_table;
        /// <summary>
        /// A view over the same table with no filter or sort set here, so it reflects rows as they
        /// are added or removed.
        /// </summary>
        private DataView _data_view;
        /// <summary>
        /// Set by Begin and cleared by Commit or Rollback; Add and Remove read it to decide whether
        /// to accept each change immediately.
        /// </summary>
        private bool _in_transaction;
        private string dateFormat;

        public MailTable(string dateFormat)
        {
            // In design mode the constructor stops here, leaving the table, view and columns
            // unset.
            if (DesignMode)
                return;
            this.dateFormat = dateFormat;
            _data_table = new DataTable();
            _DeployTable(_data_table);
            _data_view = new DataView(_data_table);
            // Keeps column captions in step with the current language by re-reading Localizer on
            // each update.
            LocalizerContext.EventUpdate += _LocalizerContext_EventUpdate;
        }

        public bool DesignMode
        {
            get { return Context.DesignMode; }
        }

        /// <param name="table">Container for data</param>
        /// <param name="deploy">Deploy columns on the story</param>
        public MailTable(DataTable table, bool deploy)
        {
            // Adopts the caller's table. With deploy false the table must already have the column
            // order that _RowToHeader reads by index, and the column fields used for captions stay
            // unset.
            _data_table = table;
            // deploy table if it needed
            if (deploy)
            {
                _DeployTable(_data_table);
            }
            _data_view = new DataView(_data_table);
        }
        #region Implementation of IMailTable

        /// <summary>
        /// Event rised when data updated
        /// </summary>
        public event EventHandler DataUpdated;

        /// <summary>
        /// Has no nesting count: a second Begin while one is open does nothing, and the first
        /// Commit or Rollback closes it.
        /// </summary>
        public void Begin()
        {
            if (!_in_transaction)
            {
                _data_table.BeginLoadData();
                _in_transaction = true;
            }
        }

        public void Rollback()
        {
            if (_in_transaction)
            {
                // RejectChanges undoes row changes not yet accepted; since Add skips AcceptChanges
                // during a transaction, rows added after Begin are dropped. No DataUpdated is
                // raised.
                _data_table.RejectChanges();
                _data_table.EndLoadData();
                _in_transaction = false;
            }
        }

        public void Commit()
        {
            if (_in_transaction)
            {
                // Accepts all pending rows in one step, then notifies listeners once for the whole
                // batch.
                _data_table.AcceptChanges();
                _data_table.EndLoadData();
                _in_transaction = false;
                _OnDataUpdated();
            }
        }

        public DataView Data
        {
            get { return _data_view; }
        }
        /// <summary>
        /// Fills table with data
        /// </summary>
        /// <param name="array">Add data to table</param>
        public void Add(MailHeader[] array)
        {
            // Remembers whether the caller already opened a transaction, so this method commits
            // only a transaction it opened itself; inside a caller's transaction the rows stay
            // pending until that caller commits or rolls back.
            var already_in_transaction = _in_transaction;
            if (!already_in_transaction)
                Begin();
            foreach (MailHeader header in array)
                Add(header);
            if (!already_in_transaction)
                Commit();
        }

        /// <summary>
        /// Returns info by it's cache id
        /// </summary>
        /// <param name="id">Cache ID (<see cref="MailHeader.CacheId"/> )</param>
        /// <returns>
        /// Record header which has id == id, or null header if
        /// not found
        /// </returns>
        public MailHeader GetInfoById(int id)
        {
            // Each call builds a separate header object, so changes made to it are not stored
            // back.
            MailHeader header = null;
            DataRow row = _GetRowById(id);
            if (row != null)
            {
                header = new MailHeader(dateFormat);
                _RowToHeader(row, ref header);
            }
            return header;
        }

        /// <summary>
        /// Headers whose EntryId, SourcePath, Subject and SourceFormat equal the mask's, for each of
        /// these the mask sets (non-empty, or not Unknown).
        /// </summary>
        public MailHeader[] SelectIf(MailHeader info_mask)
        {
            // Every row is converted to a header before testing, so the cost grows with table
            // size. Example: a mask with only SourcePath set and SourceFormat Unknown returns
            // every header from that path.
            var result = new List<MailHeader>();
            foreach (MailHeader h in this)
            {
                if ((string.IsNullOrEmpty(info_mask.EntryId) || info_mask.EntryId == h.EntryId) &&
                    (string.IsNullOrEmpty(info_mask.SourcePath) || info_mask.SourcePath == h.SourcePath) &&
                    (string.IsNullOrEmpty(info_mask.Subject) || info_mask.Subject == h.Subject) &&
                    (info_mask.SourceFormat == MailFileFormat.Unknown || info_mask.SourceFormat == h.SourceFormat))
                    result.Add(h);
            }
            return result.ToArray();
        }

        public void RemoveRange(IEnumerable<MailHeader> headers)
        {
            try
            {
                // If the caller already opened a transaction, this Begin adds nothing, yet the
                // Commit here closes it; on failure, Rollback also drops the caller's earlier
                // pending rows before rethrowing.
                Begin();
                foreach (MailHeader h in headers)
                    Remove(h);
                Commit();
            }
            catch
            {
                Rollback();
                throw;
            }
        }
        #endregion

        #region Implementation of ICollection<MailHeader>
        public int Count
        {
            get { return _data_table.Rows.Count; }
        }

        public void Add(MailHeader item)
        {
            // _HeaderToRow fills indexes 1 to 18 only, so the Id column takes the next
            // auto-increment value: 0 for the first row, then 1, 2 and so on. The id is not
            // written back into item.CacheId.
            DataRow row = _data_table.NewRow();
            _HeaderToRow(item, ref row);
            _data_table.Rows.Add(row);
            // Outside a transaction the change is accepted at once, but no DataUpdated is raised.
            if (!_in_transaction)
                _data_table.AcceptChanges();
        }

        public void Clear()
        {
            _data_table.Clear();
            _OnDataUpdated();
        }

        public bool Contains(MailHeader item)
        {
            // Matches by CacheId alone, so a header with the same content but another id counts as
            // absent.
            return (null != _GetRowById(item.CacheId));
        }

        public void CopyTo(MailHeader[] array, int index)
        {
            // Fills from index onward with new headers; the array must have room for Count items
            // from there.
            foreach (MailHeader header in this)
                array[index++] = header;
        }

        public bool IsReadOnly
        {
            get { return false; }
        }

        public bool Remove(MailHeader item)
        {
            // Finds the row by CacheId; a header with no matching id leaves the table unchanged
            // and returns false.
            DataRow row = _GetRowById(item.CacheId);
            if (null == row)
                return false;
            _data_table.Rows.Remove(row);
            if (!_in_transaction)
                _data_table.AcceptChanges();
            return true;
        }
        #endregion

        #region Implementation of IEnumerable<MailHeader>

        public IEnumerator<MailHeader> GetEnumerator()
        {
            return new TableEnumerator(_data_table.Rows.GetEnumerator(), dateFormat);
        }
        #endregion
        #region Implementation of IEnumerable
        System.Collections.IEnumerator System.Collections.IEnumerable.GetEnumerator()
        {
            return new TableEnumerator(_data_table.Rows.GetEnumerator(), dateFormat);
        }
        #endregion

        #region Implementation of ICollection
        public void CopyTo(Array array, int index)
        {
            // Only a MailHeader[] works here; the as cast turns any other array type into null.
            CopyTo(array as MailHeader[], index);
        }

        public bool IsSynchronized
        {
            get { return false; }
        }

        public object SyncRoot
        {
            // A private object this class never locks itself; callers that need exclusive access
            // must agree to lock on it.
            get { return _lock; }
        }
        #endregion

        private object _lock = new object();

        private void _LocalizerContext_EventUpdate(object sender, EventArgs e)
        {
            _data_table.BeginLoadData();
            _UpdateLocalization();
            _data_table.EndLoadData();
        }

        private void _UpdateLocalization()
        {
            // Changes display captions only; column names stay the Const values, so anything that
            // looks columns up by name keeps working.
            column_Subject.Caption = Localizer.MailTable_FieldSubject;
            column_From.Caption = Localizer.MailTable_FieldFrom;
            column_To.Caption = Localizer.MailTable_FieldTo;
            column_CC.Caption = Localizer.MailTable_FieldCC;
            column_BCC.Caption = Localizer.MailTable_FieldBCC;
            column_DeliveryTime.Caption = Localizer.MailTable_FieldDeliveryTime;
            column_SubmitTime.Caption = Localizer.MailTable_FieldSubmitTime;
            column_SourceFormat.Caption = Localizer.MailTable_FieldSourceFormat;
            column_SourcePath.Caption = Localizer.MailTable_FieldSourcePath;
            column_InternalPath.Caption = Localizer.MailTable_FieldInternalPath;
            column_HasAttachments.Caption = Localizer.MailTable_FieldHasAttachments;
            column_SizeKB.Caption = Localizer.MailTable_FieldSize_KB;
            column_Filename.Caption = Localizer.MailTable_FieldFilename;
        }
        private DataColumn column_Id;
        private DataColumn column_EntryId;
        private DataColumn column_Subject;
        private DataColumn column_From;
        private DataColumn column_FromData;
        private DataColumn column_To;
        private DataColumn column_ToData;
        private DataColumn column_CC;
        private DataColumn column_CCData;
        private DataColumn column_BCC;
        private DataColumn column_BCCData;
        private DataColumn column_DeliveryTime;
        private DataColumn column_SubmitTime;
        private DataColumn column_SourceFormat;
        private DataColumn column_SourcePath;
        private DataColumn column_InternalPath;
        private DataColumn column_HasAttachments;
        private DataColumn column_SizeKB;
        private DataColumn column_Filename;

        private void _DeployTable(DataTable table)
        {
            // Columns are added in the order that defines indexes 0 to 18 in _HeaderToRow and
            // _RowToHeader; inserting or moving one means updating both.
            table.BeginInit();
            // Create Id field
            column_Id = new DataColumn("Id", typeof(int));
            // Unique auto-increment key that becomes the header's CacheId; Contains, Remove and
            // GetInfoById identify rows by it alone. Hidden mapping keeps it out of written XML
            // elements and attributes.
            column_Id.Unique = true;
            column_Id.AutoIncrement = true;
            column_Id.ColumnMapping = MappingType.Hidden;
            column_Id.AllowDBNull = false;
            table.Columns.Add(column_Id);

            // Specific field for outlook id
            column_EntryId = new DataColumn(Const.MailListField_EntryId, typeof(string));
            column_EntryId.ColumnMapping = MappingType.Hidden;
            table.Columns.Add(column_EntryId);

            // Subject
            column_Subject = new DataColumn(Const.MailListField_Subject, typeof(string));
            table.Columns.Add(column_Subject);

            // From contact
            column_From = new DataColumn(Const.MailListField_From, typeof(string));
            table.Columns.Add(column_From);
            // Each address field has a visible text column and a hidden companion holding the
            // packed form; _RowToHeader rebuilds addresses from the packed column only.
            column_FromData = new DataColumn(Const.MailListField_FromData, typeof(string));
            column_FromData.ColumnMapping = MappingType.Hidden;
            table.Columns.Add(column_FromData);

            // To list
            column_To = new DataColumn(Const.MailListField_To, typeof(string));
            table.Columns.Add(column_To);
            column_ToData = new DataColumn(Const.MailListField_ToData, typeof(string));
            column_ToData.ColumnMapping = MappingType.Hidden;
            table.Columns.Add(column_ToData);

            // CC
            column_CC = new DataColumn(Const.MailListField_CC, typeof(string));
            table.Columns.Add(column_CC);
            column_CCData = new DataColumn(Const.MailListField_CCData, typeof(string));
            column_CCData.ColumnMapping = MappingType.Hidden;
            table.Columns.Add(column_CCData);

            // BCC
            column_BCC = new DataColumn(Const.MailListField_BCC, typeof(string));
            table.Columns.Add(column_BCC);
            column_BCCData = new DataColumn(Const.MailListField_BCCData, typeof(string));
            column_BCCData.ColumnMapping = MappingType.Hidden;
            table.Columns.Add(column_BCCData);

            // Missing times are stored as DBNull, which _RowToHeader maps back to
            // MailHeader.NullTime.
            column_DeliveryTime = new DataColumn(Const.MailListField_DeliveryTime, typeof(DateTime));
            table.Columns.Add(column_DeliveryTime);

            column_SubmitTime = new DataColumn(Const.MailListField_SubmitTime, typeof(DateTime));
            table.Columns.Add(column_SubmitTime);

            column_SourceFormat = new DataColumn(Const.MailListField_SourceFormat, typeof(string));
            table.Columns.Add(column_SourceFormat);

            column_SourcePath = new DataColumn(Const.MailListField_SourcePath, typeof(string));
            table.Columns.Add(column_SourcePath);

            column_InternalPath = new DataColumn(Const.MailListField_InternalPath, typeof(string));
            table.Columns.Add(column_InternalPath);

            // Has attachments
            column_HasAttachments = new DataColumn(Const.MailListField_HasAttachments, typeof(bool));
            table.Columns.Add(column_HasAttachments);

            // Size in Kbytes
            column_SizeKB = new DataColumn(Const.MailListField_Size_KB, typeof(System.Decimal));
            // Decimal size in kilobytes, the only size kept per row.
            table.Columns.Add(column_SizeKB);

            // file name
            column_Filename = new DataColumn(Const.MailListField_Filename, typeof(string));
            table.Columns.Add(column_Filename);

            _UpdateLocalization();

            table.EndInit();
        }

        /// <summary>
        /// Linear scan over every row comparing column 0; it returns the first match or null, and
        /// since Id is unique at most one row can match.
        /// </summary>
        private DataRow _GetRowById(int id)
        {
            DataRow row = null;
            // ahtung: could be slow
            foreach (DataRow r in _data_table.Rows)
                if ((int)r[0] == id)
                {
                    row = r;
                    break;
                }
            return row;
        }

        /// <summary>
        /// Writes indexes 1 to 18 and never 0, leaving the auto-increment id alone. Absent address
        /// lists become empty strings, so _RowToHeader unpacks empty text for them.
        /// </summary>
        private void _HeaderToRow(MailHeader header, ref DataRow row)
        {
            // fill data row
            row[1] = (object)header.EntryId;
            row[2] = (object)header.Subject;

            // From contact
            row[3] = (object)header.From;
            row[4] = (object)((header.From != null) ? header.From.PackToString() : String.Empty);

            // To list
            row[5] = (object)((header.To != null) ? header.To.ToString() : String.Empty);
            row[6] = (object)((header.To != null) ? header.To.PackToString() : String.Empty);

            // CC
            row[7] = (object)((header.CC != null) ? header.CC.ToString() : String.Empty);
            row[8] = (object)((header.CC != null) ? header.CC.PackToString() : String.Empty);

            // BCC
            row[9] = (object)((header.BCC != null) ? header.BCC.ToString() : String.Empty);
            row[10] = (object)((header.BCC != null) ? header.BCC.PackToString() : String.Empty);

            if (header.HasDeliveryTime)
                row[11] = (object)header.DeliveryTime;
            else
                row[11] = DBNull.Value;

            if (header.HasSubmitTime)
                row[12] = (object)header.SubmitTime;
            else
                row[12] = DBNull.Value;

            // Stores the enum name, such as PST, which _RowToHeader parses back; renaming an enum
            // member makes rows written under the old name fail to parse.
            row[13] = ((object)header.SourceFormat).ToString();
            row[14] = (object)header.SourcePath;
            row[15] = (object)header.InternalPath;

            row[16] = (object)header.HasAttachments;

            // Read back as SizeKB times 1000, so a stored value of 2.5 reads back as a Size of
            // 2500 bytes.
            row[17] = (object)header.SizeKB;

            // file name
            row[18] = (object)header.Filename;
        }

        private static void _RowToHeader(DataRow row, ref MailHeader header)
        {
            // Static so the nested enumerator can call it. The cast needs Id to be a non-null int,
            // which the column's AllowDBNull setting guarantees.
            header.CacheId = (int)row[0];
            header.EntryId = row[1].ToString();
            header.Subject = row[2].ToString();

            // From contact
            header.From = MailAddress.UnpackFromString(row[4].ToString());

            // To list
            header.To = MailAddresses.UnpackFromString(row[6].ToString());

            // CC
            header.CC = MailAddresses.UnpackFromString(row[8].ToString());

            // BCC
            header.BCC = MailAddresses.UnpackFromString(row[10].ToString());

            header.SourcePath = row[14].ToString();
            header.InternalPath = row[15].ToString();

            // Throws ArgumentException when the stored text names no MailFileFormat member.
            MailFileFormat format = (MailFileFormat)Enum.Parse(typeof(MailFileFormat), row[13].ToString());

            if (header.SourceFormat != format)
            {
                header.SourceFormat = format;
            }

            // The sub-format is taken from the file extension: a SourcePath ending in .ost gives
            // OST, while extensions other than OST, MHT and MHTML leave SourceSubFormat untouched.
            string ext = Path.GetExtension(header.SourcePath)
                .TrimStart(new char[] { '.' }).ToUpper();

            if (Helper.OstExtension == ext)
                header.SourceSubFormat = MailFileFormat.OST;
            else if (Helper.MhtExtension == ext)
                header.SourceSubFormat = MailFileFormat.MHT;
            else if (Helper.MhtmlExtension == ext)
                header.SourceSubFormat = MailFileFormat.MHTML;


            bool flag = false;
            // A stored bool prints as True or False, which TryParse accepts; DBNull prints as
            // empty text, so flag stays false.
            bool.TryParse(row[16].ToString(), out flag);
            header.HasAttachments = flag;

            object tmp;

            // DBNull maps to MailHeader.NullTime, the counterpart of the HasDeliveryTime check
            // made when writing.
            tmp = row[11];
            if (DBNull.Value != tmp)
            {
                header.DeliveryTime = (DateTime)tmp;
            }
            else
            {
                header.DeliveryTime = MailHeader.NullTime;
            }

            tmp = row[12];
            if (DBNull.Value != tmp)
            {
                header.SubmitTime = (DateTime)tmp;
            }
            else
            {
                header.SubmitTime = MailHeader.NullTime;
            }

            // Only the size in KB is stored; the size in bytes is worked back from it. A DBNull
            // size throws here.
            header.Size = (long)((Decimal)row[17] * 1000);

        }

        private void _OnDataUpdated()
        {
            if (null != DataUpdated)
                DataUpdated(this, EventArgs.Empty);
        }

        private string _TimeToString(DateTime time)
        {
            string strDate;
            // Year 1 is the year of a default DateTime, so unset times become empty text; other
            // times use the current culture's format.
            if (1 == time.Year)
                strDate = "";
            else
                strDate = time.ToString();
            return strDate;
        }

        private DateTime _StringToTime(string time)
        {
            DateTime date;
            // Inverse of _TimeToString: null or empty gives DateTime.MinValue, and other text is
            // parsed with the current culture, throwing FormatException if it is not a date.
            if (String.IsNullOrEmpty(time))
                date = DateTime.MinValue;
            else
                date = DateTime.Parse(time);
            return date;
        }
    }
}
