/*
 * Connects to an SAP system through the SAP .NET Connector by registering itself as the
 * destination configuration, so that the connector calls GetParameters to turn a space-separated
 * "KEY=value" connection string into logon parameters for the one destination named "SAP_RFC".
 * Open decrypts that string, registers, and stores the destination and its repository; Close
 * unregisters. ConnectionTest does the same with a string it builds itself, and always unregisters
 * afterwards. ExecuteDataSet calls the function module named FunctionName with Params and turns
 * its export and table parameters into DataTables. Conversion helpers map RFC tables and
 * structures to DataTables, and GetParameterValue overloads turn sentinel values into DBNull.
 */
#region [상용구]

using System;
using System.Collections.Generic;
using System.Data;
using SAP.Middleware.Connector;

using IXVIVEX.Common.Encryption;
using IXVIVEX.International;

#endregion [상용구]

namespace IXVIVEX.Common.Database
{
    using DateTime = System.DateTime;

    #region [클래스] - SapLibrary
    internal class SapLibrary : IDestinationConfiguration
    {
        /// <summary>
        /// Backing field that Open and ConnectionTest fill through the property; ExecuteDataSet
        /// invokes on this field directly, so it needs one of them to have run first.
        /// </summary>
        private RfcDestination _rfcDestination;

        public bool ChangeEventsSupported()
        {
            // Reports to the connector that this configuration supports change events.
            return true;
        }

        public event RfcDestinationManager.ConfigurationChangeHandler ConfigurationChanged;

        /// <summary>
        /// The decrypted or built "KEY=value" string that GetParameters reads whenever the
        /// connector asks for the destination.
        /// </summary>
        private string ConnectionString { get; set; }

        #region [변수] - >> RfcDestination
        public RfcDestination RfcDestination
        {
            set { _rfcDestination = value; }
            get
            {
                // Fetched lazily, so the first read after a null value asks the connector for
                // "SAP_RFC", which in turn needs a registered configuration.
                if (_rfcDestination == null)
                    _rfcDestination = GetRfcDestination();

                return _rfcDestination;
            }
        }
        protected RfcDestination GetRfcDestination()
        {
            return GetRfcDestination("SAP_RFC");
        }
        protected RfcDestination GetRfcDestination(string destinationName)
        {
            // The connector answers this by calling GetParameters on the registered configuration
            // with the same name.
            return RfcDestinationManager.GetDestination(destinationName);
        }
        #endregion [변수] - >> RfcDestination

        #region [변수] - >> RfcRepository
        public RfcRepository RfcRepository { get; set; }
        #endregion [변수] - >> RfcRepository

        #region [메서드] - SAP Interface 인터페이스
        /// <summary>
        /// Callback the connector uses to build a destination; it reads ConnectionString at call
        /// time, so that string must be set before the destination is first requested.
        /// </summary>
        public RfcConfigParameters GetParameters(string destinationName)
        {
            RfcConfigParameters parms = new RfcConfigParameters();

            // Any other destination name gets an empty parameter set.
            if (destinationName.Equals("SAP_RFC"))
            {
                parms.Add("ASHOST", ReturnItemValue(ConnectionString, "ASHOST"));

                parms.Add("SYSNR", ReturnItemValue(ConnectionString, "SYSNR"));

                parms.Add("USER", ReturnItemValue(ConnectionString, "USER"));

                parms.Add("PASSWD", ReturnItemValue(ConnectionString, "PASSWD"));

                parms.Add("CLIENT", ReturnItemValue(ConnectionString, "CLIENT"));

                parms.Add("LANG", ReturnItemValue(ConnectionString, "LANG"));

                // The pool size is fixed at 5 and does not come from the connection string.
                parms.Add("POOL_SIZE", "5");

                // The idle timeout is taken from the CPIC_MAX_CONV item. Example: with the string
                // that ConnectionTest builds, the value is "500".
                parms.Add("IDLE_TIMEOUT", ReturnItemValue(ConnectionString, "CPIC_MAX_CONV"));
            }

            return parms;
        }
        #endregion [메서드] - SAP Interface 인터페이스

        #region [변수] - SAP Connection Property
        public Dictionary<object, object> Params { get; set; }

        public string FunctionName { get; set; }
        #endregion [변수] - SAP Connection Property

        #region [메서드] - SAP 연결 / Open()
        public RfcDestination Open(string _strConnectionString)
        {
            // Decryption comes before registration because the connector may call GetParameters as
            // soon as a destination is requested.
            ConnectionString = DES.GetDecryptTripleDES(_strConnectionString);

            // Stays registered after Open returns, until Close unregisters this instance.
            RfcDestinationManager.RegisterDestinationConfiguration(this);

            RfcDestination _rfc = null;

            try
            {
                _rfc = RfcDestinationManager.GetDestination("SAP_RFC");
                // Fetching the destination and reading its repository are the steps that can throw
                // the connector exceptions handled below.
                RfcRepository _rpt = _rfc.Repository;

                RfcDestination = _rfc;
                RfcRepository = _rpt;
            }
            catch (RfcCommunicationException ex)
            {
                // Each connector exception becomes an ArgumentException whose message starts with
                // a bracketed tag, followed by the original message; the original exception is not
                // attached as an inner exception.
                throw new ArgumentException("[RfcCommunicationException] " + ex.Message);
            }
            catch (RfcLogonException ex)
            {
                throw new ArgumentException("[RfcLogonException] User cound not logon! " + ex.Message);
            }
            catch (RfcAbapRuntimeException ex)
            {
                throw new ArgumentException("[RfcAbapRuntimeException] Abap runtime error occured! " + ex.Message);
            }
            catch (RfcAbapBaseException ex)
            {
                throw new ArgumentException("[RfcAbapBaseException] The function module returned an ABAP exception, an ABAP message or an ABAP class-based exception! " + ex.Message);
            }
            catch
            {
                throw;
            }

            // The same destination that was just stored in RfcDestination.
            return _rfc;
        }
        #endregion [메서드] - SAP 연결 / Open()

        #region [메서드] - SAP 연결 해제 / Close()
        /// <summary>
        /// SAP 연결 해제
        /// </summary>
        public void Close()
        {
            // Unregisters the configuration that Open registered; the stored destination and
            // repository are kept.
            RfcDestinationManager.UnregisterDestinationConfiguration(this);
        }
        #endregion 연결 해제

        #region [메서드] - 연결 테스트 / ConnectionTest(ServerAddress, UID, PWD)
        public bool ConnectionTest(string ServerAddress, string UID, string PWD)
        {
            bool ret = false;

            // Everything except host, user and password is fixed: system number 20, client 100,
            // language KO and CPIC_MAX_CONV 500, which GetParameters turns into an idle timeout of
            // 500.
            ConnectionString = string.Format("ASHOST={0} SYSNR=20 USER={1} PASSWD={2} CLIENT=100 LANG=KO CPIC_MAX_CONV=500", ServerAddress, UID, PWD);

            // This replaces any connection string that Open had decrypted earlier.
            RfcDestinationManager.RegisterDestinationConfiguration(this);

            try
            {
                RfcDestination _rfc = RfcDestinationManager.GetDestination("SAP_RFC");
                RfcRepository _rpt = _rfc.Repository;

                RfcDestination = _rfc;
                RfcRepository = _rpt;

                // Reached only on success, so a failed test throws instead of returning false.
                ret = true;
            }
            catch (RfcCommunicationException ex)
            {
                throw new ArgumentException("[RfcCommunicationException] " + ex.Message);
            }
            catch (RfcLogonException ex)
            {
                throw new ArgumentException("[RfcLogonException] User cound not logon! " + ex.Message);
            }
            catch (RfcAbapRuntimeException ex)
            {
                throw new ArgumentException("[RfcAbapRuntimeException] Abap runtime error occured! " + ex.Message);
            }
            catch (RfcAbapBaseException ex)
            {
                throw new ArgumentException("[RfcAbapBaseException] The function module returned an ABAP exception, an ABAP message or an ABAP class-based exception! " + ex.Message);
            }
            catch
            {
                throw;
            }
            finally
            {
                // Always unregisters, even on success, so the connector can no longer resolve
                // "SAP_RFC" through this instance until Open registers it again.
                RfcDestinationManager.UnregisterDestinationConfiguration(this);
            }

            return ret;
        }
        #endregion [메서드] - 연결 테스트 / ConnectionTest(ServerAddress, UID, PWD)

        #region [메서드] - Return : Procedure와 Query 실행 - ExecuteDataSet()
        public DataSet ExecuteDataSet()
        {
            try
            {
                // Thrown inside the try, but none of the connector catches match it, so it reaches
                // the caller through the bare rethrow with its localized message.
                if (Params == null || Params.Count == 0)
                    throw new ArgumentException(LanguageManager.GetString("You_must_specify_input_parameters"));

                DataSet retDs = new DataSet();
                // Looks up the function's metadata in the repository that Open stored, so
                // FunctionName must name a function module on that system.
                IRfcFunction func = RfcRepository.CreateFunction(FunctionName);

                // Each key becomes a parameter name through ToString, and the value is passed to
                // the connector unchanged.
                foreach (var param in Params)
                    func.SetValue(param.Key.ToString(), param.Value);

                func.Invoke(_rfcDestination);

                // Collects the scalar export values as columns of a single row, in a table named
                // "Metadata".
                DataTable ct = new DataTable("Metadata");
                DataRow nrow = ct.NewRow();

                for (int i = 0; i < func.ElementCount; i++)
                {
                    RfcDirection direction = func[i].Metadata.Direction;

                    // Only EXPORT and TABLES parameters are read; IMPORT and CHANGING parameters
                    // do not appear in the result.
                    if (direction == RfcDirection.EXPORT || direction == RfcDirection.TABLES)
                    {
                        // Types are matched by comparing the upper-cased name of the data type
                        // with the enum member's name.
                        if (func[i].Metadata.DataType.ToString().ToUpper().Trim() == RfcDataType.STRUCTURE.ToString())
                        {
                            IRfcStructure rs = ((IRfcElement)func[i]).GetStructure();
                            DataTable dt = IRfcStructureToDataTable(rs);
                            // A structure's table is named after the structure type, while a table
                            // parameter's table below is named after the parameter.
                            dt.TableName = rs.Metadata.Name;
                            retDs.Tables.Add(dt);
                        }
                        else if (func[i].Metadata.DataType.ToString().ToUpper().Trim() == RfcDataType.TABLE.ToString())
                        {
                            IRfcTable rs = (IRfcTable)func.GetValue(func[i].Metadata.Name);
                            DataTable dt = IRfcTableToDataTable(rs);
                            dt.TableName = func[i].Metadata.Name;
                            retDs.Tables.Add(dt);
                        }
                        else if (func[i].Metadata.DataType.ToString().ToUpper().Trim() == RfcDataType.CHAR.ToString())
                        {
                            // If a column with the same name already exists, the first value is
                            // kept and the later one is skipped.
                            if (ct.Columns[func[i].Metadata.Name] == null)
                            {
                                ct.Columns.Add(func[i].Metadata.Name, typeof(System.String));
                                nrow[func[i].Metadata.Name] = func[i].GetValue();
                            }
                        }
                        else if (func[i].Metadata.DataType.ToString().ToUpper().Trim() == RfcDataType.INT4.ToString())
                        {
                            if (ct.Columns[func[i].Metadata.Name] == null)
                            {
                                ct.Columns.Add(func[i].Metadata.Name, typeof(int));
                                nrow[func[i].Metadata.Name] = func[i].GetValue();
                            }
                        }
                        else if (func[i].Metadata.DataType.ToString().ToUpper().Trim() == RfcDataType.DATE.ToString())
                        {
                            if (ct.Columns[func[i].Metadata.Name] == null)
                            {
                                ct.Columns.Add(func[i].Metadata.Name, typeof(DateTime));
                                nrow[func[i].Metadata.Name] = func[i].GetValue();
                            }
                        }
                        else
                        {
                            // Any export or table parameter whose type is not STRUCTURE, TABLE,
                            // CHAR, INT4 or DATE stops the whole call.
                            throw new ArgumentException("Please confirm additional data types of SAP.");
                        }
                    }
                }
                // The Metadata table is always added, and always last, with one row even when it
                // has no columns. Example: exports E_FLAG (CHAR) "X" and E_CNT (INT4) 3, plus a
                // table parameter ET_ITEMS, give the tables ET_ITEMS and then Metadata, holding
                // the single row E_FLAG="X", E_CNT=3.
                ct.Rows.Add(nrow);
                retDs.Tables.Add(ct);

                return retDs;
            }
            catch (RfcCommunicationException ex)
            {
                throw new ArgumentException("[RfcCommunicationException] " + ex.Message);
            }
            catch (RfcLogonException ex)
            {
                throw new ArgumentException("[RfcLogonException] User cound not logon! " + ex.Message);
            }
            catch (RfcAbapRuntimeException ex)
            {
                throw new ArgumentException("[RfcAbapRuntimeException] Abap runtime error occured! " + ex.Message);
            }
            catch (RfcAbapBaseException ex)
            {
                throw new ArgumentException("[RfcAbapBaseException] The function module returned an ABAP exception, an ABAP message or an ABAP class-based exception! " + ex.Message);
            }
            catch
            {
                throw;
            }
        }
        #endregion [메서드] - Return : Procedure와 Query 실행 - ExecuteDataSet()

        #region [메서드] - Connection 문자열 추출 - ReturnItemValue(_strFullString, _strItem)
        private string ReturnItemValue(string _strFullString, string _strItem)
        {
            string result = string.Empty;

            // Items are split on single spaces, so a value that contains a space is cut short at
            // it.
            string[] words = _strFullString.Split(' ');

            for (int i = 0; i < words.Length; i++)
            {
                // Takes the first word that starts with "KEY=", compared case-insensitively; the
                // "KEY=" prefix is then removed case-sensitively. Example:
                // in "ASHOST=host1 SYSNR=20", key "SYSNR" yields "20". A missing key yields an
                // empty string.
                if (words[i].ToLower().StartsWith(_strItem.ToLower() + "="))
                {
                    result = words[i].Replace(_strItem + "=", "");
                    break;
                }
            }

            return result;
        }
        #endregion [메서드] - Connection 문자열 추출 - ReturnItemValue(_strFullString, _strItem)

        #region [메소드] - Convert Rfc object To DataTabel, DataSet
        #region [메서드] - Conver IRfcTable to DataSet / IRfcTableToDataSet(rfcTable) 
        /// <summary>  Conver IRfcTable to DataSet  </summary>  
        /// <param name="rfcTable">SAP Rfc IRfcTable Type</param>  
        /// <returns>DataSet Type</returns>
        public DataSet IRfcTableToDataSet(IRfcTable rfcTable)
        {
            // Wraps the single converted table in a new DataSet.
            return new DataSet() { Tables = { IRfcTableToDataTable(rfcTable) } };
        }
        #endregion [메서드] - Conver IRfcTable to DataSet / IRfcTableToDataSet(IRfcTable)
        #region [메서드] - Conver IRfcTable to DataSet / IRfcTableToDataSet(rfcTable, tableName)
        /// <summary>  Conver IRfcTable to DataSet  </summary>  
        /// <param name="rfcTable">SAP Rfc IRfcTable Type</param>  
        /// <param name="tableName">TableName</param>  
        /// <returns>DataSet Type</returns>
        public DataSet IRfcTableToDataSet(IRfcTable rfcTable, string tableName)
        {
            return new DataSet() { Tables = { IRfcTableToDataTable(rfcTable, tableName) } };
        }
        #endregion [메서드] - Conver IRfcTable to DataSet / IRfcTableToDataSet(IRfcTable, TableName)

        #region [메서드] - Conver IRfcTable to DataTable / IRfcTableToDataTable(rfcTable) 
        /// <summary>  Conver IRfcTable to DataTable  </summary>  
        /// <param name="rfcTable">SAP Rfc IRfcTable Type</param> 
        /// <returns>DataTable Type</returns>
        public DataTable IRfcTableToDataTable(IRfcTable rfcTable)
        {
            DataTable dt = new DataTable();
            // An empty RFC table gives a DataTable with no columns and no rows, because the
            // columns come from the first row.
            if (rfcTable.Count > 0)
            {
                // Column names and types are read from the first row's fields alone.
                for (int i = 0; i < rfcTable[0].Count; i++)
                {
                    Type dataType;

                    // NUM maps to decimal, INT, INT1, INT2 and INT4 to int, FLOAT to decimal, and
                    // every other type, BYTE (hex text) too, to string.
                    switch (rfcTable[0][i].Metadata.DataType)
                    {
                        case RfcDataType.NUM:
                            dataType = typeof(decimal);
                            break;
                        case RfcDataType.INT: dataType = typeof(int); break;
                        case RfcDataType.INT1: dataType = typeof(int); break;
                        case RfcDataType.INT2: dataType = typeof(int); break;
                        case RfcDataType.INT4: dataType = typeof(int); break;
                        case RfcDataType.FLOAT: dataType = typeof(decimal); break;
                        default: dataType = typeof(string); break;
                    }
                    dt.Columns.Add(rfcTable[0][i].Metadata.Name, dataType);
                }

                foreach (IRfcStructure item in rfcTable)
                {
                    DataRow dr = dt.NewRow();
                    for (int i = 0; i < item.Count; i++)
                    {
                        // Each value is read as a string and then converted to the column type by
                        // the DataRow. Example: a NUM field "00042" is stored as the decimal 42.
                        dr[item[i].Metadata.Name] = item[i].GetString();
                    }
                    dt.Rows.Add(dr);
                }
            }
            return dt;
        }
        #endregion [메서드] - Conver IRfcTable to DataTable / IRfcTableToDataTable(IRfcTable)
        #region [메서드] - Conver IRfcTable to DataTable / IRfcTableToDataTable(rfcTable, tableName) 
        /// <summary>  Conver IRfcTable to DataTable  </summary>  
        /// <param name="rfcTable">SAP Rfc IRfcTable Type</param>  
        /// <param name="tableName">TableName</param> 
        /// <returns>DataTable Type</returns>
        public DataTable IRfcTableToDataTable(IRfcTable rfcTable, string tableName)
        {
            DataTable dt = IRfcTableToDataTable(rfcTable);
            // Renames the table after conversion; the columns and rows are unchanged.
            dt.TableName = tableName;
            return dt;
        }
        #endregion [메서드] - Conver IRfcTable to DataTable / IRfcTableToDataTable(IRfcTable, tableName)

        #region [메서드] - Conver IRfcStructure to DataTable / IRfcStructureToDataTable(rfcStructure) 
        /// <summary>  Conver IRfcStructure to DataTable  </summary>  
        /// <param name="rfcStructure">SAP Rfc IRfcStructure Type</param> 
        /// <returns>DataTable Type</returns>
        public DataTable IRfcStructureToDataTable(IRfcStructure rfcStructure)
        {
            DataTable dt = new DataTable();
            // An empty structure gives a DataTable with no columns and no rows.
            if (rfcStructure.Count > 0)
            {
                for (int i = 0; i < rfcStructure.Count; i++)
                {
                    Type dataType;

                    switch (rfcStructure[i].Metadata.DataType)
                    {
                        case RfcDataType.NUM:
                            dataType = typeof(decimal);
                            break;
                        case RfcDataType.INT: dataType = typeof(int); break;
                        case RfcDataType.INT1: dataType = typeof(int); break;
                        case RfcDataType.INT2: dataType = typeof(int); break;
                        case RfcDataType.INT4: dataType = typeof(int); break;
                        case RfcDataType.FLOAT: dataType = typeof(decimal); break;
                        default: dataType = typeof(string); break;
                    }
                    dt.Columns.Add(rfcStructure[i].Metadata.Name, dataType);
                }

                // A structure holds a single record, so the result always has exactly one row.
                DataRow dr = dt.NewRow();
                for (int i = 0; i < rfcStructure.Count; i++)
                {
                    dr[rfcStructure[i].Metadata.Name] = rfcStructure[i].GetString();
                }
                dt.Rows.Add(dr);
            }
            return dt;
        }
        #endregion [메서드] - Conver IRfcStructure to DataTable / IRfcStructureToDataTable(IRfcStructure)
        #region [메서드] - Conver IRfcStructure to DataTable / IRfcStructureToDataTable(rfcStructure, tableName) 
        /// <summary>  Conver IRfcStructure to DataTable  </summary>  
        /// <param name="rfcStructure">SAP Rfc IRfcStructure Type</param>  
        /// <param name="tableName">TableName</param> 
        /// <returns>DataTable Type</returns>
        public DataTable IRfcStructureToDataTable(IRfcStructure rfcStructure, string tableName)
        {
            DataTable dt = IRfcStructureToDataTable(rfcStructure);
            dt.TableName = tableName;
            return dt;
        }
        #endregion [메서드] - Conver IRfcStructure to DataTable / IRfcStructureToDataTable(IRfcStructure, tableName)
        #endregion [메소드] - Convert Rfc object To DataTabel, DataSet

        #region [메소드] - Convert 값으로 보내려는 데이타를 안전하게 Checking 작업
        /// <summary>
        /// Convert 값으로 보내려는 string 데이타를 Checking 작업
        /// </summary>
        public object GetParameterValue(string value)
        {
            // Null and empty strings become DBNull.Value; every other string is returned as it is.
            if (string.IsNullOrEmpty(value))
                return DBNull.Value;
            else
                return value;
        }

        /// <summary>
        /// Convert 값으로 보내려는 DateTime 데이타를 Checking 작업
        /// </summary>
        public object GetParameterValue(DateTime value)
        {
            // DateTime.MinValue stands for "no value" and becomes DBNull.Value.
            if (value == DateTime.MinValue)
                return DBNull.Value;
            else
                return value;
        }

        /// <summary>
        /// Convert 값으로 보내려는 decimal 데이타를 Checking 작업
        /// </summary>
        public object GetParameterValue(decimal value)
        {
            // decimal.MinValue is the sentinel that becomes DBNull.Value; every other decimal is
            // returned boxed.
            if (value == decimal.MinValue)
                return DBNull.Value;
            else
                return value;
        }

        /// <summary>
        /// Convert 값으로 보내려는 int 데이타를 Checking 작업
        /// </summary>
        public object GetParameterValue(int value)
        {
            // Int32.MinValue is the sentinel that becomes DBNull.Value, so that number itself
            // cannot be sent as a value.
            if (value == Int32.MinValue)
                return DBNull.Value;
            else
                return value;
        }
        #endregion [메소드] - Convert 값으로 보내려는 데이타를 안전하게 Checking 작업
    }
    #endregion [클래스] - SapLibrary
}
