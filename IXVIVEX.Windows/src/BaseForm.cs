using IXVIVEX.Common.Database;
using IXVIVEX.Windows.Controls;
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Text;
using System.Windows.Forms;
using System.Xml.Linq;

namespace IXVIVEX.Windows
{
    /// <summary>
    /// IXVIVEX.Windows.BaseForm 클래스입니다.
    /// </summary>
    public class BaseForm : Form
    {
        #region delegate

        /// <summary>
        /// 오류 보고 이벤트에 첨부할 이벤트 핸들러의 대리자입니다.
        /// </summary>
        public delegate void ErrorReportHandler(object sender, ErrorReportEventArgs e);

        #endregion

        #region event

        /// <summary>
        /// 오류 보고 창에서 "오류 보고하기" 버튼을 클릭하면 발생하는 이벤트입니다.
        /// </summary>
        [Category("IXVIVEX Framework"), Description("오류 보고 창에서 \"오류 보고하기\" 버튼을 클릭하면 발생하는 이벤트입니다.")]
        public event ErrorReportHandler ErrorReported;

        #endregion

        #region property

        /// <summary>
        /// 데이터베이스 DAC 라이브러리 List의 개체를 저장하거나 가져옵니다.
        /// </summary>
        private List<DacLibrary> _dacLibList;

        /// <summary>
        /// 고유의 Lock 개체를 저장하거나 가져옵니다.
        /// </summary>
        private object _lockObject = new object();

        /// <summary>
        /// SQLite 데이터베이스 비밀번호를 저장하거나 가져옵니다.
        /// </summary>
        /// <remarks>
        /// Encryption 속성 값이 Encrypt(true)로 설정되어 있다면 접속 문자열에 있는 Password 필드 값 대신 이 속성에 저장된 값으로 대체되어 접속됩니다.
        /// 이 속성은 프로그램이 종료되기 전까지만 값을 유지하므로, 매번 새로운 비밀번호를 설정해줘야 합니다.
        /// </remarks>
        public string SQLiteDecryptionPassword { get; set; }


        /// <summary>
        /// 네트워크 연결 제한시간을 저장하거나 가져옵니다.
        /// </summary>
        public int ConnectionTimeOut { get; set; }


        /// <summary>
        /// RSA 클래스 개체를 저장하거나 가져옵니다.
        /// </summary>
        private Common.Encryption.RSA rsa;


        /// <summary>
        /// RSA 공개키를 가져옵니다.
        /// </summary>
        [Browsable(false)]
        public string RSAPublicKey { get; private set; }


        /// <summary>
        /// RSA 개인키를 가져옵니다.
        /// </summary>
        [Browsable(false)]
        public string RSAPrivateKey { get; private set; }


        /// <summary>
        /// SMTP 서버 로그 작성여부를 가져오거나 저장합니다.
        /// </summary>
        public bool TraceSmtpLog { get; set; }


        /// <summary>
        /// 오류를 호출한 폼을 저장하거나 가져옵니다.
        /// </summary>
        public BaseForm ErrorCallerForm { get; set; }


        /// <summary>
        /// 폼의 AutoScaleMode를 가져오거나 저장합니다.
        /// </summary>
        [DefaultValue(AutoScaleMode.None), Category("IXVIVEX Framework"), Description("폼의 AutoScaleMode를 가져오거나 저장합니다. OS별로 폰트 크기가 다를 경우에 컨트롤의 크기도 달라지는 오류를 방지합니다.")]
        public AutoScaleMode AutoScaleMode { get; set; }
        public bool DoNotMaximize { get; set; }


        /// <summary>
        /// 오류 보고가 가능한지 여부를 가져오거나 저장합니다.
        /// </summary>
        [Category("IXVIVEX Framework"), Description("오류 보고가 가능한지 여부를 가져오거나 저장합니다.")]
        public bool IsErrorReportable
        {
            get
            {
                // Error reporting counts as available only while at least one ErrorReported
                // handler is attached.
                if (ErrorReported == null)
                    return false;
                else
                    return true;
            }
        }
        #endregion

        #region construct
        /// <summary>
        /// IXVIVEX.Windows.BaseForm 클래스 생성자입니다.
        /// </summary>
        public BaseForm()
        {
            try
            {
                // 디폴트 값을 가져옴.
                foreach (PropertyDescriptor prop in TypeDescriptor.GetProperties(this))
                {
                    // Each designer-visible property that carries a DefaultValue attribute is set
                    // to that value here, so a new form starts at the declared defaults, such as
                    // AutoScaleMode.None, rather than the type's zero value.
                    DefaultValueAttribute attr = (DefaultValueAttribute)prop.Attributes[typeof(DefaultValueAttribute)];
                    if (attr != null)
                        prop.SetValue(this, attr.Value);
                }


                // Everything below touches the license check and the user's disk, so it runs only
                // when the form is not being hosted by the designer.
                if (!DesignMode)
                {
                    // 라이센스 유효성 검사
                    LicenseManager.ValidateLicense();


                    // 계정 정보 저장 파일이 없으면 생성함
                    var userInfoDirectoryPath = Common.UserInfo.UserInfoDirectoryPath;
                    var userInfoFilePath = Common.UserInfo.UserInfoFilePath;

                    if (!Directory.Exists(userInfoDirectoryPath))
                        Directory.CreateDirectory(userInfoDirectoryPath);
                    // An empty UserInfo root element is written when the file is missing, so later
                    // reads always find a readable XML file; an existing file is never
                    // overwritten.
                    if (!File.Exists(userInfoFilePath))
                    {
                        var userInfo = new XElement("UserInfo");
                        userInfo.Save(userInfoFilePath);
                    }
                }
            }
            catch (Exception ex)
            {
                // The failure is logged and then rethrown with a bare throw, which keeps the
                // original stack trace.
                Logger.Error(ex);
                throw;
            }
        }
        #endregion

        #region method - database

        /// <summary>
        /// 데이터베이스 DAC 라이브러리 속성을 초기화하는 메서드입니다.
        /// </summary>
        private DacLibrary InitializeDacLibrary()
        {
            // The cache list and the choice of library are guarded by one lock per form, so two
            // threads asking for the same connection share one DacLibrary instead of each adding a
            // copy.
            lock (_lockObject)
            {
                var dacLib = (DacLibrary)null;

                try
                {
                    // On the very first call the list is created with a parameterless DacLibrary.
                    // Later calls look it up by the default connection's plain-text connection
                    // string, so this entry is matched only if its ConnectionStringPlainText
                    // equals that string.
                    if (_dacLibList == null)
                    {
                        _dacLibList = new List<DacLibrary>();
                        dacLib = new DacLibrary();
                        dacLib.SQLiteDecryptionPassword = SQLiteDecryptionPassword;
                        _dacLibList.Add(dacLib);
                        
                    }
                    else
                    {
                        var defConn = Common.WinConfiguration.GetDefaultConnection();
                        // Entries are keyed by plain-text connection string alone. Two connections
                        // with the same string but a different name or provider map to the same
                        // cached library.
                        var dl = _dacLibList.Where(t => t.ConnectionStringPlainText == defConn.ConnectionStringPlainText).ToArray();
                        if (dl.Length == 0)
                        {
                            dacLib = new DacLibrary(new Common.Configuration.Connection()
                            {
                                ConnectionString = defConn.ConnectionString,
                                Name = defConn.Name,
                                ProviderName = defConn.ProviderName,
                                Encryption = defConn.Encryption
                            });
                            dacLib.SQLiteDecryptionPassword = SQLiteDecryptionPassword;
                            // Encryption is set both in the connection object and on the library
                            // itself. Both copies are kept in step for a new entry.
                            dacLib.Encryption = defConn.Encryption;
                            _dacLibList.Add(dacLib);
                        }
                        else
                        {
                            dacLib = dl[0];
                        }
                    }

                    // The form's timeout is pushed only when it is positive. With 0 or a negative
                    // value the library keeps whatever timeout it already had, and that includes a
                    // value set by an earlier call.
                    if (ConnectionTimeOut > 0)
                    {
                        dacLib.ConnectionTimeOut = ConnectionTimeOut;
                    }
                }
                catch
                {
                    throw;
                }

                return dacLib;
            }
        }

        /// <summary>
        /// 사용자 정의 DACLibrary 클래스 개체를 초기화하는 메서드입니다.
        /// </summary>
        /// <param name="Connection">데이터베이스 채널</param>
        private DacLibrary InitializeDacLibrary(Connection Connection)
        {
            lock (_lockObject)
            {
                var dacLib = (DacLibrary)null;

                try
                {
                    // This works the same way as the parameterless version, but the first entry is
                    // built from the given Connection rather than from a parameterless DacLibrary.
                    if (_dacLibList == null)
                    {
                        _dacLibList = new List<DacLibrary>();
                        dacLib = new DacLibrary(new Common.Configuration.Connection()
                        {
                            ConnectionString = Connection.ConnectionString,
                            Name = Connection.ConnectionName,
                            ProviderName = Connection.ProviderName,
                            Encryption = Connection.Encryption
                        });

                        dacLib.SQLiteDecryptionPassword = SQLiteDecryptionPassword;
                        dacLib.Encryption = Connection.Encryption;
                        _dacLibList.Add(dacLib);
                    }
                    else
                    {
                        // A cached library is reused whenever its plain-text connection string
                        // matches, so settings passed in a later Connection with the same string
                        // are not applied again.
                        var dl = _dacLibList.Where(t => t.ConnectionStringPlainText == Connection.ConnectionStringPlainText).ToArray();
                        if (dl.Length == 0)
                        {
                            dacLib = new DacLibrary(new Common.Configuration.Connection()
                            {
                                ConnectionString = Connection.ConnectionString,
                                Name = Connection.ConnectionName,
                                ProviderName = Connection.ProviderName,
                                Encryption = Connection.Encryption
                            });

                            dacLib.SQLiteDecryptionPassword = SQLiteDecryptionPassword;
                            dacLib.Encryption = Connection.Encryption;
                            _dacLibList.Add(dacLib);
                        }
                        else
                        {
                            dacLib = dl[0];
                        }
                    }

                    if (ConnectionTimeOut > 0)
                    {
                        dacLib.ConnectionTimeOut = ConnectionTimeOut;
                    }
                }
                catch
                {
                    throw;
                }

                return dacLib;
            }
        }


        /// <summary>
        /// 데이터베이스를 OPEN하는 메서드입니다.
        /// </summary>
        public void OpenDatabaseConnection()
        {
            try
            {
                var dacLib = InitializeDacLibrary();
                // KeepDatabaseConnection is set before opening, so later calls on this library
                // reuse the open connection until CloseDatabaseConnection clears the flag.
                dacLib.KeepDatabaseConnection = true;
                dacLib.OpenDatabaseConnection();
            }
            catch
            {
                throw;
            }
        }

        /// <summary>
        /// 데이터베이스를 OPEN하는 메서드입니다.
        /// </summary>
        /// <param name="Connection">데이터베이스 채널</param>
        public void OpenDatabaseConnection(Connection Connection)
        {
            try
            {
                var dacLib = InitializeDacLibrary(Connection);
                dacLib.KeepDatabaseConnection = true;
                dacLib.OpenDatabaseConnection(Connection.DataBaseType);
            }
            catch
            {
                throw;
            }
        }


        /// <summary>
        /// 데이터베이스를 CLOSE하는 메서드입니다.
        /// </summary>
        public void CloseDatabaseConnection()
        {
            try
            {
                var dacLib = InitializeDacLibrary();
                // The flag is cleared before closing, so the library stops treating the connection
                // as held open.
                dacLib.KeepDatabaseConnection = false;
                dacLib.CloseDatabaseConnection();
            }
            catch
            {
                throw;
            }
        }


        /// <summary>
        /// 데이터베이스를 CLOSE하는 메서드입니다.
        /// </summary>
        /// <param name="Connection">데이터베이스 채널</param>
        public void CloseDatabaseConnection(Connection Connection)
        {
            try
            {
                var dacLib = InitializeDacLibrary(Connection);
                dacLib.KeepDatabaseConnection = false;
                dacLib.CloseDatabaseConnection(Connection.DataBaseType);
            }
            catch
            {
                throw;
            }
        }



        /// <summary>
        /// 데이터베이스 연결 테스트를 하는 메서드입니다.
        /// </summary>
        /// <param name="DataBaseType">데이터베이스 유형</param>
        /// <param name="ServerAddress">데이터베이스 서버 주소</param>
        /// <param name="UID">데이터베이스 계정 아이디</param>
        /// <param name="PWD">데이터베이스 계정 비밀번호</param>
        /// <param name="DatabaseName">데이터베이스 이름</param>
        public bool DatabaseConnectionTest(Common.DataBaseType DataBaseType, string ServerAddress, string UID, string PWD, string DatabaseName)
        {
            var ret = false;

            try
            {
                ret = DacLibrary.ConnectionTest(DataBaseType, ServerAddress, UID, PWD, DatabaseName);
            }
            catch
            {
                throw;
            }

            return ret;
        }

        /// <summary>
        /// 데이터베이스 연결 테스트를 하는 메서드입니다.
        /// </summary>
        /// <param name="DataBaseType">데이터베이스 유형</param>
        /// <param name="ServerAddress">데이터베이스 서버 주소</param>
        /// <param name="UID">데이터베이스 계정 아이디</param>
        /// <param name="PWD">데이터베이스 계정 비밀번호</param>
        public bool DatabaseConnectionTest(Common.DataBaseType DataBaseType, string ServerAddress, string UID, string PWD)
        {
            var ret = false;

            try
            {
                ret = DacLibrary.ConnectionTest(DataBaseType, ServerAddress, UID, PWD);
            }
            catch
            {
                throw;
            }

            return ret;
        }



        /// <summary>
        /// 트랜잭션을 시작하는 메서드입니다.
        /// </summary>
        public void BeginTransaction()
        {
            try
            {
                InitializeDacLibrary().BeginTransaction();
            }
            catch
            {
                throw;
            }
        }

        /// <summary>
        /// 트랜잭션을 시작하는 메서드입니다.
        /// </summary>
        /// <param name="Connection">데이터베이스 채널</param>
        public void BeginTransaction(Connection Connection)
        {
            try
            {
                InitializeDacLibrary(Connection).BeginTransaction();
            }
            catch
            {
                throw;
            }
        }

        /// <summary>
        /// 트랜잭션을 성공적으로 마치는 메서드입니다.
        /// </summary>
        public void CommitTransaction()
        {
            try
            {
                InitializeDacLibrary().CommitTransaction();
            }
            catch
            {
                throw;
            }
        }

        /// <summary>
        /// 트랜잭션을 성공적으로 마치는 메서드입니다.
        /// </summary>
        /// <param name="Connection">데이터베이스 채널</param>
        public void CommitTransaction(Connection Connection)
        {
            try
            {
                InitializeDacLibrary(Connection).CommitTransaction();
            }
            catch
            {
                throw;
            }
        }

        /// <summary>
        /// 트랜잭션을 롤백하는 메서드입니다.
        /// </summary>
        public void RollbackTransaction()
        {
            try
            {
                InitializeDacLibrary().RollbackTransaction();
            }
            catch
            {
                throw;
            }
        }

        /// <summary>
        /// 트랜잭션을 롤백하는 메서드입니다.
        /// </summary>
        /// <param name="Connection">데이터베이스 채널</param>
        public void RollbackTransaction(Connection Connection)
        {
            try
            {
                InitializeDacLibrary(Connection).RollbackTransaction();
            }
            catch
            {
                throw;
            }
        }


        /// <summary>
        /// ExecuteNonQuery를 실행하는 메서드입니다.
        /// </summary>
        /// <param name="ProcedureName">프로시저 이름</param>
        /// <param name="Params">매개변수 Collection</param>
        public int ExecuteNonQuery(string ProcedureName, params object[] Params)
        {
            var ret = -1;

            try
            {
                ret = InitializeDacLibrary().ExecuteNonQuery(ProcedureName, Params);
            }
            catch
            {
                throw;
            }

            return ret;
        }

        /// <summary>
        /// ExecuteNonQuery를 실행하는 메서드입니다.
        /// </summary>
        /// <param name="Connection">데이터베이스 채널</param>
        /// <param name="ProcedureName">프로시저 이름</param>
        /// <param name="Params">매개변수 Collection</param>
        public int ExecuteNonQuery(Connection Connection, string ProcedureName, params object[] Params)
        {
            var ret = -1;

            try
            {
                ret = InitializeDacLibrary(Connection).ExecuteNonQuery(ProcedureName, Params);
            }
            catch
            {
                throw;
            }

            return ret;
        }


        /// <summary>
        /// ExecuteNonQuery를 실행하는 메서드입니다.
        /// </summary>
        /// <param name="ProcedureName">프로시저 이름</param>
        /// <param name="InputParams">입력매개변수 Dictionary</param>
        public int ExecuteNonQuery(string ProcedureName, Dictionary<object, object> InputParams)
        {
            var ret = -1;

            try
            {
                ret = InitializeDacLibrary().ExecuteNonQuery(ProcedureName, InputParams);
            }
            catch
            {
                throw;
            }

            return ret;
        }

        /// <summary>
        /// ExecuteNonQuery를 실행하는 메서드입니다.
        /// </summary>
        /// <param name="Connection">데이터베이스 채널</param>
        /// <param name="ProcedureName">프로시저 이름</param>
        /// <param name="InputParams">입력매개변수 Dictionary</param>
        public int ExecuteNonQuery(Connection Connection, string ProcedureName, Dictionary<object, object> InputParams)
        {
            var ret = -1;

            try
            {
                ret = InitializeDacLibrary(Connection).ExecuteNonQuery(ProcedureName, InputParams);
            }
            catch
            {
                throw;
            }

            return ret;
        }

        /// <summary>
        /// ExecuteNonQuery를 실행하는 메서드입니다.
        /// </summary>
        /// <param name="Query">쿼리</param>
        public int ExecuteNonQuery(string Query)
        {
            var ret = -1;

            try
            {
                ret = InitializeDacLibrary().ExecuteNonQuery(Query);
            }
            catch
            {
                throw;
            }

            return ret;
        }

        /// <summary>
        /// ExecuteNonQuery를 실행하는 메서드입니다.
        /// </summary>
        /// <param name="Encoding">인코딩</param>
        /// <param name="Query">쿼리</param>
        public int ExecuteNonQuery(Encoding Encoding, string Query)
        {
            var ret = -1;

            try
            {
                ret = InitializeDacLibrary().ExecuteNonQuery(Encoding, Query);
            }
            catch
            {
                throw;
            }

            return ret;
        }

        /// <summary>
        /// ExecuteNonQuery를 실행하는 메서드입니다.
        /// </summary>
        /// <param name="Connection">데이터베이스 채널</param>
        /// <param name="Query">쿼리</param>
        public int ExecuteNonQuery(Connection Connection, string Query)
        {
            var ret = -1;

            try
            {
                ret = InitializeDacLibrary(Connection).ExecuteNonQuery(Query);
            }
            catch
            {
                throw;
            }

            return ret;
        }

        /// <summary>
        /// ExecuteNonQuery를 실행하는 메서드입니다.
        /// </summary>
        /// <param name="Connection">데이터베이스 채널</param>
        /// <param name="Encoding">인코딩</param>
        /// <param name="Query">쿼리</param>
        public int ExecuteNonQuery(Connection Connection, Encoding Encoding, string Query)
        {
            var ret = -1;

            try
            {
                ret = InitializeDacLibrary(Connection).ExecuteNonQuery(Encoding, Query);
            }
            catch
            {
                throw;
            }

            return ret;
        }


        /// <summary>
        /// 쿼리의 실행결과를 DataTable로 가져오는 메서드입니다.
        /// </summary>
        /// <param name="ProcedureName">프로시저 이름</param>
        /// <param name="Params">매개변수 Collection</param>
        public DataTable GetDataTable(string ProcedureName, params object[] Params)
        {
            var dt = new DataTable();

            try
            {
                dt = InitializeDacLibrary().GetDataTable(ProcedureName, Params);
            }
            catch
            {
                throw;
            }

            return dt;
        }

        /// <summary>
        /// 쿼리의 실행결과를 DataTable로 가져오는 메서드입니다.
        /// </summary>
        /// <param name="Connection">데이터베이스 채널</param>
        /// <param name="ProcedureName">프로시저 이름</param>
        /// <param name="Params">매개변수 Collection</param>
        public DataTable GetDataTable(Connection Connection, string ProcedureName, params object[] Params)
        {
            var dt = new DataTable();

            try
            {
                dt = InitializeDacLibrary(Connection).GetDataTable(ProcedureName, Params);
            }
            catch
            {
                throw;
            }

            return dt;
        }

        /// <summary>
        /// 쿼리의 실행결과를 DataTable로 가져오는 메서드입니다.
        /// </summary>
        /// <param name="ProcedureName">프로시저 이름</param>
        /// <param name="InputParams">입력매개변수 Dictionary</param>
        /// <param name="OutputParams">출력매개변수 string[]</param>
        public DataTable GetDataTable(string ProcedureName, Dictionary<object, object> InputParams, params string[] OutputParams)
        {
            var dt = new DataTable();

            try
            {
                dt = InitializeDacLibrary().GetDataTable(ProcedureName, InputParams, OutputParams);
            }
            catch
            {
                throw;
            }

            return dt;
        }

        /// <summary>
        /// 쿼리의 실행결과를 DataTable로 가져오는 메서드입니다.
        /// </summary>
        /// <param name="Connection">데이터베이스 채널</param>
        /// <param name="ProcedureName">프로시저 이름</param>
        /// <param name="InputParams">입력매개변수 Dictionary</param>
        /// <param name="OutputParams">출력매개변수 string[]</param>
        public DataTable GetDataTable(Connection Connection, string ProcedureName, Dictionary<object, object> InputParams, params string[] OutputParams)
        {
            var dt = new DataTable();

            try
            {
                dt = InitializeDacLibrary(Connection).GetDataTable(ProcedureName, InputParams, OutputParams);
            }
            catch
            {
                throw;
            }

            return dt;
        }


        /// <summary>
        /// 쿼리의 실행결과를 DataTable로 가져오는 메서드입니다.
        /// </summary>
        /// <param name="Query">쿼리</param>
        public DataTable GetDataTable(string Query)
        {
            var dt = new DataTable();

            try
            {
                dt = InitializeDacLibrary().GetDataTable(Query);
            }
            catch
            {
                throw;
            }

            return dt;
        }

        /// <summary>
        /// 쿼리의 실행결과를 DataTable로 가져오는 메서드입니다.
        /// </summary>
        /// <param name="Encoding">인코딩</param>
        /// <param name="Query">쿼리</param>
        public DataTable GetDataTable(Encoding Encoding, string Query)
        {
            var dt = new DataTable();

            try
            {
                dt = InitializeDacLibrary().GetDataTable(Encoding, Query);
            }
            catch
            {
                throw;
            }

            return dt;
        }

        /// <summary>
        /// 쿼리의 실행결과를 DataTable로 가져오는 메서드입니다.
        /// </summary>
        /// <param name="Connection">데이터베이스 채널</param>
        /// <param name="Query">쿼리</param>
        public DataTable GetDataTable(Connection Connection, string Query)
        {
            var dt = new DataTable();

            try
            {
                dt = InitializeDacLibrary(Connection).GetDataTable(Query);
            }
            catch
            {
                throw;
            }

            return dt;
        }

        /// <summary>
        /// 쿼리의 실행결과를 DataTable로 가져오는 메서드입니다.
        /// </summary>
        /// <param name="Connection">데이터베이스 채널</param>
        /// <param name="Encoding">인코딩</param>
        /// <param name="Query">쿼리</param>
        public DataTable GetDataTable(Connection Connection, Encoding Encoding, string Query)
        {
            var dt = new DataTable();

            try
            {
                dt = InitializeDacLibrary(Connection).GetDataTable(Encoding, Query);
            }
            catch
            {
                throw;
            }

            return dt;
        }


        /// <summary>
        /// 쿼리의 실행결과를 DataSet로 가져오는 메서드입니다.
        /// </summary>
        /// <param name="ProcedureName">프로시저 이름</param>
        /// <param name="Params">매개변수 Collection</param>
        public DataSet GetDataSet(string ProcedureName, params object[] Params)
        {
            var ds = new DataSet();

            try
            {
                ds = InitializeDacLibrary().GetDataSet(ProcedureName, Params);
            }
            catch
            {
                throw;
            }

            return ds;
        }

        /// <summary>
        /// 쿼리의 실행결과를 DataSet로 가져오는 메서드입니다.
        /// </summary>
        /// <param name="Connection">데이터베이스 채널</param>
        /// <param name="ProcedureName">프로시저 이름</param>
        /// <param name="Params">매개변수 Collection</param>
        public DataSet GetDataSet(Connection Connection, string ProcedureName, params object[] Params)
        {
            var ds = new DataSet();

            try
            {
                ds = InitializeDacLibrary(Connection).GetDataSet(ProcedureName, Params);
            }
            catch
            {
                throw;
            }

            return ds;
        }

        /// <summary>
        /// 쿼리의 실행결과를 DataSet로 가져오는 메서드입니다.
        /// </summary>
        /// <param name="ProcedureName">프로시저 이름</param>
        /// <param name="InputParams">입력매개변수 Dictionary</param>
        /// <param name="OutputParams">출력매개변수 string[]</param>
        public DataSet GetDataSet(string ProcedureName, Dictionary<object, object> InputParams, params string[] OutputParams)
        {
            var ds = new DataSet();

            try
            {
                ds = InitializeDacLibrary().GetDataSet(ProcedureName, InputParams, OutputParams);
            }
            catch
            {
                throw;
            }

            return ds;
        }

        /// <summary>
        /// 쿼리의 실행결과를 DataSet로 가져오는 메서드입니다.
        /// </summary>
        /// <param name="Connection">데이터베이스 채널</param>
        /// <param name="ProcedureName">프로시저 이름</param>
        /// <param name="InputParams">입력매개변수 Dictionary</param>
        /// <param name="OutputParams">출력매개변수 string[]</param>
        public DataSet GetDataSet(Connection Connection, string ProcedureName, Dictionary<object, object> InputParams, params string[] OutputParams)
        {
            var ds = new DataSet();

            try
            {
                ds = InitializeDacLibrary(Connection).GetDataSet(ProcedureName, InputParams, OutputParams);
            }
            catch
            {
                throw;
            }

            return ds;
        }

        /// <summary>
        /// 쿼리의 실행결과를 DataSet로 가져오는 메서드입니다.
        /// </summary>
        /// <param name="Query">쿼리</param>
        public DataSet GetDataSet(string Query)
        {
            var ds = new DataSet();

            try
            {
                ds = InitializeDacLibrary().GetDataSet(Query);
            }
            catch
            {
                throw;
            }

            return ds;
        }

        /// <summary>
        /// 쿼리의 실행결과를 DataSet로 가져오는 메서드입니다.
        /// </summary>
        /// <param name="Encoding">인코딩</param>
        /// <param name="Query">쿼리</param>
        public DataSet GetDataSet(Encoding Encoding, string Query)
        {
            var ds = new DataSet();

            try
            {
                ds = InitializeDacLibrary().GetDataSet(Encoding, Query);
            }
            catch
            {
                throw;
            }

            return ds;
        }

        /// <summary>
        /// 쿼리의 실행결과를 DataSet로 가져오는 메서드입니다.
        /// </summary>
        /// <param name="Connection">데이터베이스 채널</param>
        /// <param name="Query">쿼리</param>
        public DataSet GetDataSet(Connection Connection, string Query)
        {
            var ds = new DataSet();

            try
            {
                ds = InitializeDacLibrary(Connection).GetDataSet(Query);
            }
            catch
            {
                throw;
            }

            return ds;
        }

        /// <summary>
        /// 쿼리의 실행결과를 DataSet로 가져오는 메서드입니다.
        /// </summary>
        /// <param name="Connection">데이터베이스 채널</param>
        /// <param name="Encoding">인코딩</param>
        /// <param name="Query">쿼리</param>
        public DataSet GetDataSet(Connection Connection, Encoding Encoding, string Query)
        {
            var ds = new DataSet();

            try
            {
                ds = InitializeDacLibrary(Connection).GetDataSet(Encoding, Query);
            }
            catch
            {
                throw;
            }

            return ds;
        }


        //Function Call Method...
        /// <summary>
        /// 쿼리의 실행결과를 DataSet로 가져오는 메서드입니다.
        /// </summary>
        /// <param name="FunctionName">함수 이름</param>
        /// <param name="InputParams">입력매개변수 Dictionary</param>
        public DataSet GetDataSet(string FunctionName, Dictionary<object, object> InputParams)
        {
            var ds = new DataSet();

            try
            {
                ds = InitializeDacLibrary().GetDataSet(FunctionName, InputParams);
            }
            catch
            {
                throw;
            }

            return ds;
        }

        /// <summary>
        /// 쿼리의 실행결과를 DataSet로 가져오는 메서드입니다.
        /// </summary>
        /// <param name="Connection">데이터베이스 채널</param>
        /// <param name="FunctionName">함수 이름</param>
        /// <param name="InputParams">입력매개변수 Dictionary</param>
        public DataSet GetDataSet(Connection Connection, string FunctionName, Dictionary<object, object> InputParams)
        {
            var ds = new DataSet();

            try
            {
                ds = InitializeDacLibrary(Connection).GetDataSet(FunctionName, InputParams);
            }
            catch
            {
                throw;
            }

            return ds;
        }


        /// <summary>
        /// 콤보 상자의 항목을 핸들러명으로 채우는 메서드입니다.
        /// </summary>
        /// <param name="ComboBox">폼의 콤보 상자</param>
        /// <param name="CodeHelperType">핸들러명</param>
        public void SetListItem(System.Windows.Forms.ComboBox ComboBox, string CodeHelperType, string MainCode)
        {
            try
            {
                setListItem(ComboBox, CodeHelperType, MainCode, "", "", "", false);
            }
            catch
            {
                throw;
            }
        }

        /// <summary>
        /// 콤보 상자의 항목을 핸들러명으로 채우는 메서드입니다.
        /// </summary>
        /// <param name="ComboBox">폼의 콤보 상자</param>
        /// <param name="CodeHelperType">핸들러명</param>
        public void SetListItem(Controls.ComboBox ComboBox, string CodeHelperType, string MainCode)
        {
            try
            {
                setListItem(ComboBox, CodeHelperType, MainCode, "", "", "", false);
            }
            catch
            {
                throw;
            }
        }


        /// <summary>
        /// 콤보 상자의 항목을 핸들러명으로 채우는 메서드입니다.
        /// </summary>
        /// <param name="ComboBox">폼의 콤보 상자</param>
        /// <param name="CodeHelperType">핸들러명</param>
        /// <param name="IsFirstRowEmpty">첫 번째 행 빈 줄 여부</param>
        public void SetListItem(System.Windows.Forms.ComboBox ComboBox, string CodeHelperType, string MainCode, bool IsFirstRowEmpty)
        {
            try
            {
                setListItem(ComboBox, CodeHelperType, MainCode, "", "", "", IsFirstRowEmpty);
            }
            catch
            {
                throw;
            }
        }

        /// <summary>
        /// 콤보 상자의 항목을 핸들러명으로 채우는 메서드입니다.
        /// </summary>
        /// <param name="ComboBox">폼의 콤보 상자</param>
        /// <param name="CodeHelperType">핸들러명</param>
        /// <param name="IsFirstRowEmpty">첫 번째 행 빈 줄 여부</param>
        public void SetListItem(Controls.ComboBox ComboBox, string CodeHelperType, string MainCode, bool IsFirstRowEmpty)
        {
            try
            {
                setListItem(ComboBox, CodeHelperType, MainCode, "", "", "", IsFirstRowEmpty);
            }
            catch
            {
                throw;
            }
        }

        /// <summary>
        /// 콤보 상자의 항목을 핸들러명으로 채우는 메서드입니다.
        /// </summary>
        /// <param name="ComboBox">폼의 콤보 상자</param>
        /// <param name="CodeHelperType">핸들러명</param>
        /// <param name="Reserved1">예약 매개변수 1</param>
        /// <param name="Reserved2">예약 매개변수 2</param>
        /// <param name="Reserved3">예약 매개변수 3</param>
        /// <param name="IsFirstRowEmpty">첫 번째 행 빈 줄 여부</param>
        public void SetListItem(System.Windows.Forms.ComboBox ComboBox, string CodeHelperType, string MainCode, string Reserved1, string Reserved2, string Reserved3, bool IsFirstRowEmpty)
        {
            try
            {
                setListItem(ComboBox, CodeHelperType, MainCode, Reserved1, Reserved2, Reserved3, IsFirstRowEmpty);
            }
            catch
            {
                throw;
            }
        }

        /// <summary>
        /// 콤보 상자의 항목을 핸들러명으로 채우는 메서드입니다.
        /// </summary>
        /// <param name="ComboBox">폼의 콤보 상자</param>
        /// <param name="CodeHelperType">핸들러명</param>
        /// <param name="Reserved1">예약 매개변수 1</param>
        /// <param name="Reserved2">예약 매개변수 2</param>
        /// <param name="Reserved3">예약 매개변수 3</param>
        /// <param name="IsFirstRowEmpty">첫 번째 행 빈 줄 여부</param>
        public void SetListItem(Controls.ComboBox ComboBox, string CodeHelperType, string MainCode, string Reserved1, string Reserved2, string Reserved3, bool IsFirstRowEmpty)
        {
            try
            {
                setListItem(ComboBox, CodeHelperType, MainCode, Reserved1, Reserved2, Reserved3, IsFirstRowEmpty);
            }
            catch
            {
                throw;
            }
        }

        /// <summary>
        /// 콤보 상자의 항목을 핸들러명으로 채우는 메서드입니다.
        /// </summary>
        /// <param name="Connection">데이터베이스 채널</param>
        /// <param name="ComboBox">폼의 콤보 상자</param>
        /// <param name="CodeHelperType">핸들러명</param>
        public void SetListItem(Connection Connection, System.Windows.Forms.ComboBox ComboBox, string CodeHelperType, string MainCode)
        {
            try
            {
                setListItem(Connection, ComboBox, CodeHelperType, MainCode, "", "", "", false);
            }
            catch
            {
                throw;
            }
        }

        /// <summary>
        /// 콤보 상자의 항목을 핸들러명으로 채우는 메서드입니다.
        /// </summary>
        /// <param name="Connection">데이터베이스 채널</param>
        /// <param name="ComboBox">폼의 콤보 상자</param>
        /// <param name="CodeHelperType">핸들러명</param>
        public void SetListItem(Connection Connection, Controls.ComboBox ComboBox, string CodeHelperType, string MainCode)
        {
            try
            {
                setListItem(Connection, ComboBox, CodeHelperType, MainCode, "", "", "", false);
            }
            catch
            {
                throw;
            }
        }


        /// <summary>
        /// 콤보 상자의 항목을 핸들러명으로 채우는 메서드입니다.
        /// </summary>
        /// <param name="Connection">데이터베이스 채널</param>
        /// <param name="ComboBox">폼의 콤보 상자</param>
        /// <param name="CodeHelperType">핸들러명</param>
        /// <param name="IsFirstRowEmpty">첫 번째 행 빈 줄 여부</param>
        public void SetListItem(Connection Connection, System.Windows.Forms.ComboBox ComboBox, string CodeHelperType, string MainCode, bool IsFirstRowEmpty)
        {
            try
            {
                setListItem(Connection, ComboBox, CodeHelperType, MainCode, "", "", "", IsFirstRowEmpty);
            }
            catch
            {
                throw;
            }
        }

        /// <summary>
        /// 콤보 상자의 항목을 핸들러명으로 채우는 메서드입니다.
        /// </summary>
        /// <param name="Connection">데이터베이스 채널</param>
        /// <param name="ComboBox">폼의 콤보 상자</param>
        /// <param name="CodeHelperType">핸들러명</param>
        /// <param name="IsFirstRowEmpty">첫 번째 행 빈 줄 여부</param>
        public void SetListItem(Connection Connection, Controls.ComboBox ComboBox, string CodeHelperType, string MainCode, bool IsFirstRowEmpty)
        {
            try
            {
                setListItem(Connection, ComboBox, CodeHelperType, MainCode, "", "", "", IsFirstRowEmpty);
            }
            catch
            {
                throw;
            }
        }

        /// <summary>
        /// 콤보 상자의 항목을 핸들러명으로 채우는 메서드입니다.
        /// </summary>
        /// <param name="Connection">데이터베이스 채널</param>
        /// <param name="ComboBox">폼의 콤보 상자</param>
        /// <param name="CodeHelperType">핸들러명</param>
        /// <param name="Reserved1">예약 매개변수 1</param>
        /// <param name="Reserved2">예약 매개변수 2</param>
        /// <param name="Reserved3">예약 매개변수 3</param>
        /// <param name="IsFirstRowEmpty">첫 번째 행 빈 줄 여부</param>
        public void SetListItem(Connection Connection, System.Windows.Forms.ComboBox ComboBox, string CodeHelperType, string MainCode, string Reserved1, string Reserved2, string Reserved3, bool IsFirstRowEmpty)
        {
            try
            {
                setListItem(Connection, ComboBox, CodeHelperType, MainCode, Reserved1, Reserved2, Reserved3, IsFirstRowEmpty);
            }
            catch
            {
                throw;
            }
        }

        /// <summary>
        /// 콤보 상자의 항목을 핸들러명으로 채우는 메서드입니다.
        /// </summary>
        /// <param name="Connection">데이터베이스 채널</param>
        /// <param name="ComboBox">폼의 콤보 상자</param>
        /// <param name="CodeHelperType">핸들러명</param>
        /// <param name="Reserved1">예약 매개변수 1</param>
        /// <param name="Reserved2">예약 매개변수 2</param>
        /// <param name="Reserved3">예약 매개변수 3</param>
        /// <param name="IsFirstRowEmpty">첫 번째 행 빈 줄 여부</param>
        public void SetListItem(Connection Connection, Controls.ComboBox ComboBox, string CodeHelperType, string MainCode, string Reserved1, string Reserved2, string Reserved3, bool IsFirstRowEmpty)
        {
            try
            {
                setListItem(Connection, ComboBox, CodeHelperType, MainCode, Reserved1, Reserved2, Reserved3, IsFirstRowEmpty);
            }
            catch
            {
                throw;
            }
        }


        /// <summary>
        /// 콤보 상자의 항목을 핸들러명으로 채우는 메서드입니다.
        /// </summary>
        /// <param name="ComboBox">폼의 콤보 상자</param>
        /// <param name="DataTable">콤보 상자 내용을 만들기 위한 데이터 테이블</param>
        /// <param name="ValueMember">콤보 상자의 Value 속성에 할당할 필드명</param>
        /// <param name="DisplayMember">콤보 상자의 Text 속성에 할당할 필드명</param>
        public void SetListItem(System.Windows.Forms.ComboBox ComboBox, DataTable DataTable, string ValueMember, string DisplayMember)
        {
            try
            {
                setListItem(ComboBox, DataTable, ValueMember, DisplayMember, false);
            }
            catch
            {
                throw;
            }
        }

        /// <summary>
        /// 콤보 상자의 항목을 핸들러명으로 채우는 메서드입니다.
        /// </summary>
        /// <param name="ComboBox">폼의 콤보 상자</param>
        /// <param name="DataTable">콤보 상자 내용을 만들기 위한 데이터 테이블</param>
        /// <param name="ValueMember">콤보 상자의 Value 속성에 할당할 필드명</param>
        /// <param name="DisplayMember">콤보 상자의 Text 속성에 할당할 필드명</param>
        public void SetListItem(Controls.ComboBox ComboBox, DataTable DataTable, string ValueMember, string DisplayMember)
        {
            try
            {
                setListItem(ComboBox, DataTable, ValueMember, DisplayMember, false);
            }
            catch
            {
                throw;
            }
        }


        /// <summary>
        /// 콤보 상자의 항목을 핸들러명으로 채우는 메서드입니다.
        /// </summary>
        /// <param name="ComboBox">폼의 콤보 상자</param>
        /// <param name="DataTable">콤보 상자 내용을 만들기 위한 데이터 테이블</param>
        /// <param name="ValueMember">콤보 상자의 Value 속성에 할당할 필드명</param>
        /// <param name="DisplayMember">콤보 상자의 Text 속성에 할당할 필드명</param>
        /// <param name="IsFirstRowEmpty">첫 번째 행 빈 줄 여부</param>
        public void SetListItem(System.Windows.Forms.ComboBox ComboBox, DataTable DataTable, string ValueMember, string DisplayMember, bool IsFirstRowEmpty)
        {
            try
            {
                setListItem(ComboBox, DataTable, ValueMember, DisplayMember, IsFirstRowEmpty);
            }
            catch
            {
                throw;
            }
        }

        /// <summary>
        /// 콤보 상자의 항목을 핸들러명으로 채우는 메서드입니다.
        /// </summary>
        /// <param name="ComboBox">폼의 콤보 상자</param>
        /// <param name="DataTable">콤보 상자 내용을 만들기 위한 데이터 테이블</param>
        /// <param name="ValueMember">콤보 상자의 Value 속성에 할당할 필드명</param>
        /// <param name="DisplayMember">콤보 상자의 Text 속성에 할당할 필드명</param>
        /// <param name="IsFirstRowEmpty">첫 번째 행 빈 줄 여부</param>
        public void SetListItem(Controls.ComboBox ComboBox, DataTable DataTable, string ValueMember, string DisplayMember, bool IsFirstRowEmpty)
        {
            try
            {
                setListItem(ComboBox, DataTable, ValueMember, DisplayMember, IsFirstRowEmpty);
            }
            catch
            {
                throw;
            }
        }


        /// <summary>
        /// 콤보 상자의 항목을 핸들러명으로 채우는 메서드입니다.
        /// </summary>
        /// <param name="Connection">데이터베이스 채널</param>
        /// <param name="ComboBox">폼의 콤보 상자</param>
        /// <param name="DataTable">콤보 상자 내용을 만들기 위한 데이터 테이블</param>
        /// <param name="ValueMember">콤보 상자의 Value 속성에 할당할 필드명</param>
        /// <param name="DisplayMember">콤보 상자의 Text 속성에 할당할 필드명</param>
        public void SetListItem(Connection Connection, System.Windows.Forms.ComboBox ComboBox, DataTable DataTable, string ValueMember, string DisplayMember)
        {
            try
            {
                setListItem(Connection, ComboBox, DataTable, ValueMember, DisplayMember, false);
            }
            catch
            {
                throw;
            }
        }

        /// <summary>
        /// 콤보 상자의 항목을 핸들러명으로 채우는 메서드입니다.
        /// </summary>
        /// <param name="Connection">데이터베이스 채널</param>
        /// <param name="ComboBox">폼의 콤보 상자</param>
        /// <param name="DataTable">콤보 상자 내용을 만들기 위한 데이터 테이블</param>
        /// <param name="ValueMember">콤보 상자의 Value 속성에 할당할 필드명</param>
        /// <param name="DisplayMember">콤보 상자의 Text 속성에 할당할 필드명</param>
        public void SetListItem(Connection Connection, Controls.ComboBox ComboBox, DataTable DataTable, string ValueMember, string DisplayMember)
        {
            try
            {
                setListItem(Connection, ComboBox, DataTable, ValueMember, DisplayMember, false);
            }
            catch
            {
                throw;
            }
        }


        /// <summary>
        /// 콤보 상자의 항목을 핸들러명으로 채우는 메서드입니다.
        /// </summary>
        /// <param name="Connection">데이터베이스 채널</param>
        /// <param name="ComboBox">폼의 콤보 상자</param>
        /// <param name="DataTable">콤보 상자 내용을 만들기 위한 데이터 테이블</param>
        /// <param name="ValueMember">콤보 상자의 Value 속성에 할당할 필드명</param>
        /// <param name="DisplayMember">콤보 상자의 Text 속성에 할당할 필드명</param>
        /// <param name="IsFirstRowEmpty">첫 번째 행 빈 줄 여부</param>
        public void SetListItem(Connection Connection, System.Windows.Forms.ComboBox ComboBox, DataTable DataTable, string ValueMember, string DisplayMember, bool IsFirstRowEmpty)
        {
            try
            {
                setListItem(Connection, ComboBox, DataTable, ValueMember, DisplayMember, IsFirstRowEmpty);
            }
            catch
            {
                throw;
            }
        }

        /// <summary>
        /// 콤보 상자의 항목을 핸들러명으로 채우는 메서드입니다.
        /// </summary>
        /// <param name="Connection">데이터베이스 채널</param>
        /// <param name="ComboBox">폼의 콤보 상자</param>
        /// <param name="DataTable">콤보 상자 내용을 만들기 위한 데이터 테이블</param>
        /// <param name="ValueMember">콤보 상자의 Value 속성에 할당할 필드명</param>
        /// <param name="DisplayMember">콤보 상자의 Text 속성에 할당할 필드명</param>
        /// <param name="IsFirstRowEmpty">첫 번째 행 빈 줄 여부</param>
        public void SetListItem(Connection Connection, Controls.ComboBox ComboBox, DataTable DataTable, string ValueMember, string DisplayMember, bool IsFirstRowEmpty)
        {
            try
            {
                setListItem(Connection, ComboBox, DataTable, ValueMember, DisplayMember, IsFirstRowEmpty);
            }
            catch
            {
                throw;
            }
        }


        /// <summary>
        /// 콤보 상자 항목을 채우는 메서드입니다.
        /// </summary>
        /// <param name="ListContainer">항목을 표시하는 콤보 상자</param>
        /// <param name="DataTable">콤보 상자 내용을 만들기 위한 데이터 테이블</param>
        /// <param name="ValueMember">콤보 상자의 Value 속성에 할당할 필드명</param>
        /// <param name="DisplayMember">콤보 상자의 Text 속성에 할당할 필드명</param>
        /// <param name="IsFirstRowEmpty">첫 번째 행 빈 줄 여부</param>
        private void setListItem(object ListContainer, DataTable DataTable, string ValueMember, string DisplayMember, bool IsFirstRowEmpty)
        {
            try
            {
                // The framework ComboBox is tested before the Windows Forms ComboBox, so a type
                // that matches both always takes this first branch. Any other object is silently
                // left unchanged.
                if (ListContainer.GetType().IsSubclassOf(typeof(Controls.ComboBox)) || ListContainer.GetType() == typeof(Controls.ComboBox))
                {
                    Controls.ComboBox ComboBox = (Controls.ComboBox)ListContainer;

                    // ValueMember and DisplayMember are assigned before DataSource, so the binding
                    // uses these column names from the start.
                    ComboBox.ValueMember = ValueMember;
                    ComboBox.DisplayMember = DisplayMember;

                    if (IsFirstRowEmpty)
                    {
                        DataRow newRow = DataTable.NewRow();
                        // The blank row is inserted into the caller's own DataTable at index 0 and
                        // stays there after the call. Every column in it is DBNull, so its
                        // SelectedValue is DBNull rather than null.
                        DataTable.Rows.InsertAt(newRow, 0);
                    }

                    ComboBox.DataSource = DataTable;
                }
                else if (ListContainer.GetType().IsSubclassOf(typeof(System.Windows.Forms.ComboBox)) || ListContainer.GetType() == typeof(System.Windows.Forms.ComboBox))
                {
                    System.Windows.Forms.ComboBox ComboBox = (System.Windows.Forms.ComboBox)ListContainer;

                    ComboBox.ValueMember = ValueMember;
                    ComboBox.DisplayMember = DisplayMember;

                    if (IsFirstRowEmpty)
                    {
                        DataRow newRow = DataTable.NewRow();
                        DataTable.Rows.InsertAt(newRow, 0);
                    }

                    ComboBox.DataSource = DataTable;
                }
            }
            catch
            {
                throw;
            }
        }


        /// <summary>
        /// 콤보 상자 항목을 채우는 메서드입니다.
        /// </summary>
        /// <param name="Connection">데이터베이스 채널</param>
        /// <param name="ListContainer">항목을 표시하는 콤보 상자</param>
        /// <param name="DataTable">콤보 상자 내용을 만들기 위한 데이터 테이블</param>
        /// <param name="ValueMember">콤보 상자의 Value 속성에 할당할 필드명</param>
        /// <param name="DisplayMember">콤보 상자의 Text 속성에 할당할 필드명</param>
        /// <param name="IsFirstRowEmpty">첫 번째 행 빈 줄 여부</param>
        private void setListItem(Connection Connection, object ListContainer, DataTable DataTable, string ValueMember, string DisplayMember, bool IsFirstRowEmpty)
        {
            try
            {
                if (ListContainer.GetType().IsSubclassOf(typeof(Controls.ComboBox)) || ListContainer.GetType() == typeof(Controls.ComboBox))
                {
                    Controls.ComboBox ComboBox = (Controls.ComboBox)ListContainer;

                    ComboBox.ValueMember = ValueMember;
                    ComboBox.DisplayMember = DisplayMember;

                    if (IsFirstRowEmpty)
                    {
                        DataRow newRow = DataTable.NewRow();
                        DataTable.Rows.InsertAt(newRow, 0);
                    }

                    ComboBox.DataSource = DataTable;
                }
                else if (ListContainer.GetType().IsSubclassOf(typeof(System.Windows.Forms.ComboBox)) || ListContainer.GetType() == typeof(System.Windows.Forms.ComboBox))
                {
                    System.Windows.Forms.ComboBox ComboBox = (System.Windows.Forms.ComboBox)ListContainer;

                    ComboBox.ValueMember = ValueMember;
                    ComboBox.DisplayMember = DisplayMember;

                    if (IsFirstRowEmpty)
                    {
                        DataRow newRow = DataTable.NewRow();
                        DataTable.Rows.InsertAt(newRow, 0);
                    }

                    ComboBox.DataSource = DataTable;
                }
            }
            catch
            {
                throw;
            }
        }


        /// <summary>
        /// 콤보 상자의 항목을 핸들러명으로 채우는 메서드입니다.
        /// </summary>
        /// <param name="ListContainer">항목을 표시하는 콤보 상자</param>
        /// <param name="CodeHelperType">핸들러명</param>
        /// <param name="Reserved1">예약 매개변수 1</param>
        /// <param name="Reserved2">예약 매개변수 2</param>
        /// <param name="Reserved3">예약 매개변수 3</param>
        /// <param name="IsFirstRowEmpty">첫 번째 행 빈 줄 여부</param>
        private void setListItem(object ListContainer, string CodeHelperType, string MainCode, string Reserved1, string Reserved2, string Reserved3, bool IsFirstRowEmpty)
        {
            try
            {
                var dacLib = InitializeDacLibrary();
                var codeHelperTable = new DataTable();

                // The code-helper query depends on the provider of the cached library. MySQL and
                // SQLite call the same procedure with positional arguments: type, main code, an
                // empty query, then the three reserved values. Oracle uses named I_ parameters and
                // reads its rows from the O_CODEHELPER output. Any other provider throws an
                // ArgumentException with a localized message.
                switch (dacLib.DataBaseType)
                {
                    case Common.DataBaseType.MySql:
                        codeHelperTable = GetDataTable("CHP_AJAX_CODEHELPER", CodeHelperType, MainCode, "", Reserved1, Reserved2, Reserved3);
                        break;
                    case Common.DataBaseType.SQLite:
                        codeHelperTable = GetDataTable("CHP_AJAX_CODEHELPER", CodeHelperType, MainCode, "", Reserved1, Reserved2, Reserved3);
                        break;
                    case Common.DataBaseType.Oracle:
                        Dictionary<object, object> inputParams = new Dictionary<object, object>();
                        inputParams.Add("I_CODEHELPERTYPE", CodeHelperType);
                        inputParams.Add("I_MAIN_CODE", MainCode);
                        // The empty I_QUERY argument matches the empty third positional argument
                        // passed to the MySQL and SQLite procedures.
                        inputParams.Add("I_QUERY", "");
                        inputParams.Add("I_RESERVED1", Reserved1);
                        inputParams.Add("I_RESERVED2", Reserved2);
                        inputParams.Add("I_RESERVED3", Reserved3);

                        codeHelperTable = GetDataTable("PKG_IXVIVEX.CHP_AJAX_CODEHELPER", inputParams, "O_CODEHELPER");
                        break;
                    default:
                        throw new ArgumentException(International.LanguageManager.GetString("Not_supported_database_type"));
                }

                if (ListContainer.GetType().IsSubclassOf(typeof(Controls.ComboBox)) || ListContainer.GetType() == typeof(Controls.ComboBox))
                {
                    Controls.ComboBox ComboBox = (Controls.ComboBox)ListContainer;

                    // The result of the code-helper procedure must contain TOTAL_CODE and
                    // CODE_NAME columns, because the binding is fixed to these names.
                    ComboBox.ValueMember = "TOTAL_CODE";
                    ComboBox.DisplayMember = "CODE_NAME";

                    if (IsFirstRowEmpty)
                    {
                        DataRow newRow = codeHelperTable.NewRow();
                        codeHelperTable.Rows.InsertAt(newRow, 0);
                    }

                    ComboBox.DataSource = codeHelperTable;
                }
                else if (ListContainer.GetType().IsSubclassOf(typeof(System.Windows.Forms.ComboBox)) || ListContainer.GetType() == typeof(System.Windows.Forms.ComboBox))
                {
                    System.Windows.Forms.ComboBox ComboBox = (System.Windows.Forms.ComboBox)ListContainer;

                    ComboBox.ValueMember = "TOTAL_CODE";
                    ComboBox.DisplayMember = "CODE_NAME";

                    if (IsFirstRowEmpty)
                    {
                        DataRow newRow = codeHelperTable.NewRow();
                        codeHelperTable.Rows.InsertAt(newRow, 0);
                    }

                    ComboBox.DataSource = codeHelperTable;
                }
            }
            catch
            {
                throw;
            }
        }


        /// <summary>
        /// 콤보 상자의 항목을 핸들러명으로 채우는 메서드입니다.
        /// </summary>
        /// <param name="Connection">데이터베이스 채널</param>
        /// <param name="ListContainer">항목을 표시하는 콤보 상자</param>
        /// <param name="CodeHelperType">핸들러명</param>
        /// <param name="Reserved1">예약 매개변수 1</param>
        /// <param name="Reserved2">예약 매개변수 2</param>
        /// <param name="Reserved3">예약 매개변수 3</param>
        /// <param name="IsFirstRowEmpty">첫 번째 행 빈 줄 여부</param>
        private void setListItem(Connection Connection, object ListContainer, string CodeHelperType, string MainCode, string Reserved1, string Reserved2, string Reserved3, bool IsFirstRowEmpty)
        {
            try
            {
                var dacLib = InitializeDacLibrary(Connection);
                var codeHelperTable = new DataTable();

                // The provider is taken from the library cached for the given Connection.
                switch (dacLib.DataBaseType)
                {
                    case Common.DataBaseType.MySql:
                        codeHelperTable = GetDataTable(Connection, "CHP_AJAX_CODEHELPER", CodeHelperType, MainCode, "", Reserved1, Reserved2, Reserved3);
                        break;
                    case Common.DataBaseType.SQLite:
                        codeHelperTable = GetDataTable(Connection, "CHP_AJAX_CODEHELPER", CodeHelperType, MainCode, "", Reserved1, Reserved2, Reserved3);
                        break;
                    case Common.DataBaseType.Oracle:
                        Dictionary<object, object> inputParams = new Dictionary<object, object>();
                        inputParams.Add("I_CODEHELPERTYPE", CodeHelperType);
                        inputParams.Add("I_MAIN_CODE", MainCode);
                        inputParams.Add("I_QUERY", "");
                        inputParams.Add("I_RESERVED1", Reserved1);
                        inputParams.Add("I_RESERVED2", Reserved2);
                        inputParams.Add("I_RESERVED3", Reserved3);

                        codeHelperTable = GetDataTable(Connection, "PKG_IXVIVEX.CHP_AJAX_CODEHELPER", inputParams, "O_CODEHELPER");
                        break;
                    default:
                        throw new ArgumentException(International.LanguageManager.GetString("Not_supported_database_type"));
                }

                if (ListContainer.GetType().IsSubclassOf(typeof(Controls.ComboBox)) || ListContainer.GetType() == typeof(Controls.ComboBox))
                {
                    Controls.ComboBox ComboBox = (Controls.ComboBox)ListContainer;

                    ComboBox.ValueMember = "TOTAL_CODE";
                    ComboBox.DisplayMember = "CODE_NAME";

                    if (IsFirstRowEmpty)
                    {
                        DataRow newRow = codeHelperTable.NewRow();
                        codeHelperTable.Rows.InsertAt(newRow, 0);
                    }

                    ComboBox.DataSource = codeHelperTable;
                }
                else if (ListContainer.GetType().IsSubclassOf(typeof(System.Windows.Forms.ComboBox)) || ListContainer.GetType() == typeof(System.Windows.Forms.ComboBox))
                {
                    System.Windows.Forms.ComboBox ComboBox = (System.Windows.Forms.ComboBox)ListContainer;

                    ComboBox.ValueMember = "TOTAL_CODE";
                    ComboBox.DisplayMember = "CODE_NAME";

                    if (IsFirstRowEmpty)
                    {
                        DataRow newRow = codeHelperTable.NewRow();
                        codeHelperTable.Rows.InsertAt(newRow, 0);
                    }

                    ComboBox.DataSource = codeHelperTable;
                }
            }
            catch
            {
                throw;
            }
        }


        /// <summary>
        /// 데이터 테이블을 필터링하는 메서드입니다.
        /// </summary>
        /// <param name="DataTable">필터링할 데이터 테이블</param>
        /// <param name="Filter">필터링할 데이터</param>
        public DataTable FilterTable(DataTable DataTable, string Filter)
        {
            // -1 is passed as the row limit when the caller gives none.
            return InitializeDacLibrary().FilterTable(DataTable, Filter, -1);
        }

        /// <summary>
        /// 데이터 테이블을 필터링하는 메서드입니다.
        /// </summary>
        /// <param name="Connection">데이터베이스 채널</param>
        /// <param name="DataTable">필터링할 데이터 테이블</param>
        /// <param name="Filter">필터링할 데이터</param>
        public DataTable FilterTable(Connection Connection, DataTable DataTable, string Filter)
        {
            return InitializeDacLibrary(Connection).FilterTable(DataTable, Filter, -1);
        }

        /// <summary>
        /// 데이터 테이블을 필터링하는 메서드입니다.
        /// </summary>
        /// <param name="DataTable">필터링할 데이터 테이블</param>
        /// <param name="Filter">필터링할 데이터</param>
        /// <param name="MaxRowCount">가져올 최대 행 개수</param>
        public DataTable FilterTable(DataTable DataTable, string Filter, int MaxRowCount)
        {
            return InitializeDacLibrary().FilterTable(DataTable, Filter, MaxRowCount);
        }

        /// <summary>
        /// 데이터 테이블을 필터링하는 메서드입니다.
        /// </summary>
        /// <param name="Connection">데이터베이스 채널</param>
        /// <param name="DataTable">필터링할 데이터 테이블</param>
        /// <param name="Filter">필터링할 데이터</param>
        /// <param name="MaxRowCount">가져올 최대 행 개수</param>
        public DataTable FilterTable(Connection Connection, DataTable DataTable, string Filter, int MaxRowCount)
        {
            return InitializeDacLibrary(Connection).FilterTable(DataTable, Filter, MaxRowCount);
        }


        /// <summary>
        /// 엑셀 파일을 DataTable로 변환하는 메서드입니다.
        /// </summary>
        /// <param name="ExcelFilePhysicalPath">엑셀 파일의 절대경로</param>
        /// <returns>변환된 DataTable</returns>
        public DataTable ConvertExcelToDataTable(string ExcelFilePhysicalPath)
        {
            return InitializeDacLibrary().ConvertExcelToDataTable(ExcelFilePhysicalPath);
        }


        /// <summary>
        /// 엑셀 파일을 DataTable로 변환하는 메서드입니다.
        /// </summary>
        /// <param name="ExcelFilePhysicalPath">엑셀 파일의 절대경로</param>
        /// <param name="SheetIndex">변환할 시트 인덱스</param>
        /// <returns>변환된 DataTable</returns>
        public DataTable ConvertExcelToDataTable(string ExcelFilePhysicalPath, int SheetIndex)
        {
            return InitializeDacLibrary().ConvertExcelToDataTable(ExcelFilePhysicalPath, SheetIndex);
        }


        /// <summary>
        /// 엑셀 파일을 DataTable로 변환하는 메서드입니다.
        /// </summary>
        /// <param name="ExcelFilePhysicalPath">엑셀 파일의 절대경로</param>
        /// <param name="SheetIndex">변환할 시트 인덱스</param>
        /// <param name="IsFirstRowColumnHeader">DataTable 필드명 여부</param>
        /// <returns>변환된 DataTable</returns>
        public DataTable ConvertExcelToDataTable(string ExcelFilePhysicalPath, int SheetIndex, bool IsFirstRowColumnHeader)
        {
            return InitializeDacLibrary().ConvertExcelToDataTable(ExcelFilePhysicalPath, SheetIndex, IsFirstRowColumnHeader);
        }


        /// <summary>
        /// 엑셀 파일을 DataTable로 변환하는 메서드입니다.
        /// </summary>
        /// <param name="ExcelFilePhysicalPath">엑셀 파일의 절대경로</param>
        /// <param name="SheetIndex">변환할 시트 인덱스</param>
        /// <param name="IsFirstRowColumnHeader">DataTable 필드명 여부</param>
        /// <returns>변환된 DataTable</returns>
        public DataTable ConvertExcelToDataTable(string ExcelFilePhysicalPath, int SheetIndex, bool IsFirstRowColumnHeader, bool IgnoreDataExpression)
        {
            return InitializeDacLibrary().ConvertExcelToDataTable(ExcelFilePhysicalPath, SheetIndex, IsFirstRowColumnHeader, IgnoreDataExpression);
        }


        /// <summary>
        /// 엑셀 파일을 DataSet로 변환하는 메서드입니다.
        /// </summary>
        /// <param name="ExcelFilePhysicalPath">엑셀 파일의 절대경로</param>
        /// <returns>변환된 DataSet</returns>
        public DataSet ConvertExcelToDataSet(string ExcelFilePhysicalPath)
        {
            return InitializeDacLibrary().ConvertExcelToDataSet(ExcelFilePhysicalPath);
        }


        /// <summary>
        /// 엑셀 파일을 DataSet로 변환하는 메서드입니다.
        /// </summary>
        /// <param name="ExcelFilePhysicalPath">엑셀 파일의 절대경로</param>
        /// <param name="SheetIndex">변환할 시트 인덱스</param>
        /// <returns>변환된 DataSet</returns>
        public DataSet ConvertExcelToDataSet(string ExcelFilePhysicalPath, int SheetIndex)
        {
            return InitializeDacLibrary().ConvertExcelToDataSet(ExcelFilePhysicalPath, SheetIndex);
        }


        /// <summary>
        /// 엑셀 파일을 DataSet로 변환하는 메서드입니다.
        /// </summary>
        /// <param name="ExcelFilePhysicalPath">엑셀 파일의 절대경로</param>
        /// <param name="SheetIndex">변환할 시트 인덱스</param>
        /// <param name="IsFirstRowColumnHeader">DataTable 필드명 여부</param>
        /// <returns>변환된 DataSet</returns>
        public DataSet ConvertExcelToDataSet(string ExcelFilePhysicalPath, int SheetIndex, bool IsFirstRowColumnHeader)
        {
            return InitializeDacLibrary().ConvertExcelToDataSet(ExcelFilePhysicalPath, SheetIndex, IsFirstRowColumnHeader);
        }


        /// <summary>
        /// 엑셀 파일을 DataSet로 변환하는 메서드입니다.
        /// </summary>
        /// <param name="ExcelFilePhysicalPath">엑셀 파일의 절대경로</param>
        /// <param name="SheetIndex">변환할 시트 인덱스</param>
        /// <param name="IsFirstRowColumnHeader">DataTable 필드명 여부</param>
        /// <returns>변환된 DataSet</returns>
        public DataSet ConvertExcelToDataSet(string ExcelFilePhysicalPath, int SheetIndex, bool IsFirstRowColumnHeader, bool IgnoreDataExpression)
        {
            return InitializeDacLibrary().ConvertExcelToDataSet(ExcelFilePhysicalPath, SheetIndex, IsFirstRowColumnHeader, IgnoreDataExpression);
        }
        #endregion

        #region method - storage

        /// <summary>
        /// Local 또는 HTTP 쿠키 값을 가져오는 메서드입니다.
        /// </summary>
        /// <param name="CookieName">쿠키 이름</param>
        public string GetCookie(string CookieName)
        {
            var cookieValue = string.Empty;

            try
            {
                cookieValue = Common.UserInfo.GetCookieFromWindows(CookieName);
            }
            catch
            {
                throw;
            }

            return cookieValue;
        }

        /// <summary>
        /// Local 또는 HTTP 쿠키 값을 가져오는 메서드입니다.
        /// </summary>
        /// <param name="ApplicationName">프로그램 이름</param>
        /// <param name="TripleDESKey">TripleDESKey</param>
        /// <param name="CookieName">쿠키 이름</param>
        public string GetCookie(string ApplicationName, string TripleDESKey, string CookieName)
        {
            var cookieValue = string.Empty;

            try
            {
                cookieValue = Common.UserInfo.GetCookieFromWindows(ApplicationName, TripleDESKey, CookieName);
            }
            catch
            {
                throw;
            }

            return cookieValue;
        }


        /// <summary>
        /// Local 또는 HTTP 쿠키 값을 저장하는 메서드입니다.
        /// </summary>
        /// <param name="CookieName">쿠키 이름</param>
        /// <param name="CookieValue">쿠키 값</param>
        public void SetCookie(string CookieName, object CookieValue)
        {
            try
            {
                Common.UserInfo.SetCookieToWindows(CookieName, CookieValue);
            }
            catch
            {
                throw;
            }
        }
        #endregion

        #region method - language

        /// <summary>
        /// 언어 집합에 저장된 텍스트를 가져오는 메서드입니다.
        /// </summary>
        /// <param name="LanguageName">LanguageKey</param>
        public string GetLanguage(string LanguageName)
        {
            return International.LanguageManager.GetString(LanguageName);
        }


        /// <summary>
        /// 현재 culture name을 가져오는 메서드입니다.
        /// </summary>
        [Browsable(false)]
        public string GetCurrentCultureName
        {
            get
            {
                // In the designer an empty string is returned, so the property grid never calls
                // into the language manager.
                if (DesignMode)
                    return "";
                return International.LanguageManager.GetCurrentCultureName;
            }
        }
        #endregion

        #region method - file
        public Common.FileType GetFileType(string PhysicalFilePath)
        {
            try
            {
                return Common.Encoding.MagicNumber.GetFileType(PhysicalFilePath);
            }
            catch
            {
                throw;
            }
        }
        #endregion

        #region method - encryption

        /// <summary>
        /// 입력값을 DES 함호화를 하는 메서드입니다.
        /// </summary>
        /// <param name="Value">입력값</param>
        public string GetEncryptDES(string Value)
        {
            return Common.Encryption.DES.GetEncryptDES(Value);
        }


        /// <summary>
        /// 입력값을 DES 함호화를 하는 메서드입니다.
        /// </summary>
        /// <param name="Value">입력값</param>
        /// <param name="DESKey">DES 암호화 키</param>
        public string GetEncryptDES(string Value, string DESKey)
        {
            return Common.Encryption.DES.GetEncryptDES(Value, DESKey);
        }


        /// <summary>
        /// 입력값을 3DES 함호화를 하는 메서드입니다.
        /// </summary>
        /// <param name="Value">입력값</param>
        public string GetEncryptTripleDES(string Value)
        {
            return Common.Encryption.DES.GetEncryptTripleDES(Value);
        }


        /// <summary>
        /// 입력값을 3DES 함호화를 하는 메서드입니다.
        /// </summary>
        /// <param name="Value">입력값</param>
        /// <param name="TripleDESKey">3DES 암호화 키</param>
        public string GetEncryptTripleDES(string Value, string TripleDESKey)
        {
            return Common.Encryption.DES.GetEncryptTripleDES(Value, TripleDESKey);
        }


        /// <summary>
        /// 함호화된 값을 DES 복호화를 하는 메서드입니다.
        /// </summary>
        /// <param name="Value">입력값</param>
        public string GetDecryptDES(string Value)
        {
            return Common.Encryption.DES.GetDecryptDES(Value);
        }


        /// <summary>
        /// 함호화된 값을 DES 복호화를 하는 메서드입니다.
        /// </summary>
        /// <param name="Value">입력값</param>
        /// <param name="DESKey">DES 암호화 키</param>
        public string GetDecryptDES(string Value, string DESKey)
        {
            return Common.Encryption.DES.GetDecryptDES(Value, DESKey);
        }


        /// <summary>
        /// 함호화된 값을 3DES 복호화를 하는 메서드입니다.
        /// </summary>
        /// <param name="Value">입력값</param>
        public string GetDecryptTripleDES(string Value)
        {
            return Common.Encryption.DES.GetDecryptTripleDES(Value);
        }


        /// <summary>
        /// 함호화된 값을 3DES 복호화를 하는 메서드입니다.
        /// </summary>
        /// <param name="Value">입력값</param>
        /// <param name="TripleDESKey">3DES 암호화 키</param>
        public string GetDecryptTripleDES(string Value, string TripleDESKey)
        {
            return Common.Encryption.DES.GetDecryptTripleDES(Value, TripleDESKey);
        }
        #endregion

        #region method - RSA encryption

        /// <summary>
        /// RSA 공개키/개인키 한쌍을 생성합니다.
        /// </summary>
        public void CreateRSAKeys()
        {
            try
            {
                rsa = new Common.Encryption.RSA();
                string[] rsaKeys = rsa.CreateKeys();

                // CreateKeys returns the public key at index 0 and the private key at index 1.
                // Each call replaces both properties and the stored rsa instance.
                RSAPublicKey = rsaKeys[0];
                RSAPrivateKey = rsaKeys[1];
            }
            catch
            {
                throw;
            }
        }


        /// <summary>
        /// <para>입력한 경로에 있는 RSA 공개키로 암호화된 값을 가져오는 메서드입니다.</para>
        /// </summary>
        /// <param name="PublicKeyPath">공개키 파일 경로</param>
        /// <param name="Value">암호화할 값</param>
        /// <returns></returns>
        public string GetEncryptRSAPublicPath(string PublicKeyPath, string Value)
        {
            Value = Value.Replace("\\", "\\\\");

            rsa = new Common.Encryption.RSA();
            rsa.LoadPublicFromXmlPath(PublicKeyPath);
            // The value is encrypted as UTF-8 bytes and returned as Base64. The matching decrypt
            // method must use the same pair of encodings.
            var data = Encoding.UTF8.GetBytes(Value);
            return Convert.ToBase64String(rsa.EncryptPublic(data));
        }


        /// <summary>
        /// <para>입력한 RSA 공개키로 암호화된 값을 가져오는 메서드입니다.</para>
        /// </summary>
        /// <param name="PublicKeyString">공개키 XML 문자열 값</param>
        /// <param name="Value">암호화할 값</param>
        /// <returns></returns>
        public string GetEncryptRSAPublicString(string PublicKeyString, string Value)
        {
            // A backslash is doubled, then carriage returns and line feeds are turned into the
            // two-character text sequences backslash-r and backslash-n before encryption. For
            // example, "a\nb" (3 characters) becomes "a\\nb" (4 characters). The decrypt methods turn
            // these sequences back into real line breaks.
            Value = Value.Replace("\\", "\\\\");
            Value = Value.Replace("\r", "\\r");
            Value = Value.Replace("\n", "\\n");

            rsa = new Common.Encryption.RSA();
            rsa.LoadPublicFromXmlString(PublicKeyString);
            var data = Encoding.UTF8.GetBytes(Value);
            return Convert.ToBase64String(rsa.EncryptPublic(data));
        }


        /// <summary>
        /// <para>입력한 경로에 있는 RSA 개인키로 암호화된 값을 가져오는 메서드입니다.</para>
        /// </summary>
        /// <param name="PrivateKeyPath">개인키 파일 경로</param>
        /// <param name="Value">암호화할 값</param>
        /// <returns></returns>
        public string GetEncryptRSAPrivatePath(string PrivateKeyPath, string Value)
        {
            Value = Value.Replace("\\", "\\\\");
            Value = Value.Replace("\r", "\\r");
            Value = Value.Replace("\n", "\\n");

            rsa = new Common.Encryption.RSA();
            rsa.LoadPrivateFromXmlPath(PrivateKeyPath);
            var data = Encoding.UTF8.GetBytes(Value);
            return Convert.ToBase64String(rsa.EncryptPrivate(data));
        }


        /// <summary>
        /// <para>입력한 RSA 개인키로 암호화된 값을 가져오는 메서드입니다.</para>
        /// </summary>
        /// <param name="PrivateKeyString">개인키 XML 문자열 값</param>
        /// <param name="Value">암호화할 값</param>
        /// <returns></returns>
        public string GetEncryptRSAPrivateString(string PrivateKeyString, string Value)
        {
            Value = Value.Replace("\\", "\\\\");
            Value = Value.Replace("\r", "\\r");
            Value = Value.Replace("\n", "\\n");

            rsa = new Common.Encryption.RSA();
            rsa.LoadPrivateFromXmlString(PrivateKeyString);
            var data = Encoding.UTF8.GetBytes(Value);
            return Convert.ToBase64String(rsa.EncryptPrivate(data));
        }


        /// <summary>
        /// <para>입력한 경로에 있는 RSA 공개키로 복호화된 값을 가져오는 메서드입니다.</para>
        /// </summary>
        /// <param name="PublicKeyPath">공개키 파일 경로</param>
        /// <param name="Value">복호화할 값</param>
        /// <returns></returns>
        public string GetDecryptRSAPublicPath(string PublicKeyPath, string Value)
        {
            rsa = new Common.Encryption.RSA();
            rsa.LoadPublicFromXmlPath(PublicKeyPath);

            // Value must be valid Base64 text, otherwise Convert.FromBase64String throws a
            // FormatException before any decryption happens.
            var data = Convert.FromBase64String(Value);
            var decData = rsa.DecryptPublic(data);
            // UTF-8 decoding first, then in one pass backslash-r back to a carriage return,
            // backslash-n back to a line feed and a doubled backslash back to one. This reverses
            // the escaping done by the encrypt methods.
            return System.Text.RegularExpressions.Regex.Replace(Encoding.UTF8.GetString(decData), @"\\[\\rn]", m => m.Value == "\\r" ? "\r" : m.Value == "\\n" ? "\n" : "\\");
        }


        /// <summary>
        /// <para>입력한 RSA 공개키로 복호화된 값을 가져오는 메서드입니다.</para>
        /// </summary>
        /// <param name="PublicKeyString">공개키 XML 문자열 값</param>
        /// <param name="Value">복호화할 값</param>
        /// <returns></returns>
        public string GetDecryptRSAPublicString(string PublicKeyString, string Value)
        {
            rsa = new Common.Encryption.RSA();
            rsa.LoadPublicFromXmlString(PublicKeyString);

            var data = Convert.FromBase64String(Value);
            var decData = rsa.DecryptPublic(data);
            return System.Text.RegularExpressions.Regex.Replace(Encoding.UTF8.GetString(decData), @"\\[\\rn]", m => m.Value == "\\r" ? "\r" : m.Value == "\\n" ? "\n" : "\\");
        }


        /// <summary>
        /// <para>입력한 경로에 있는 RSA 개인키로 복호화된 값을 가져오는 메서드입니다.</para>
        /// </summary>
        /// <param name="PrivateKeyPath">개인키 파일 경로</param>
        /// <param name="Value">복호화할 값</param>
        /// <returns></returns>
        public string GetDecryptRSAPrivatePath(string PrivateKeyPath, string Value)
        {
            rsa = new Common.Encryption.RSA();
            rsa.LoadPrivateFromXmlPath(PrivateKeyPath);

            var data = Convert.FromBase64String(Value);
            var decData = rsa.DecryptPrivate(data);
            return System.Text.RegularExpressions.Regex.Replace(Encoding.UTF8.GetString(decData), @"\\[\\rn]", m => m.Value == "\\r" ? "\r" : m.Value == "\\n" ? "\n" : "\\");
        }


        /// <summary>
        /// <para>입력한 RSA 개인키로 복호화된 값을 가져오는 메서드입니다.</para>
        /// </summary>
        /// <param name="PrivateKeyString">개인키 XML 문자열 값</param>
        /// <param name="Value">복호화할 값</param>
        /// <returns></returns>
        public string GetDecryptRSAPrivateString(string PrivateKeyString, string Value)
        {
            rsa = new Common.Encryption.RSA();
            rsa.LoadPrivateFromXmlString(PrivateKeyString);

            var data = Convert.FromBase64String(Value);
            var decData = rsa.DecryptPrivate(data);
            return System.Text.RegularExpressions.Regex.Replace(Encoding.UTF8.GetString(decData), @"\\[\\rn]", m => m.Value == "\\r" ? "\r" : m.Value == "\\n" ? "\n" : "\\");
        }


        #endregion

        #region method - smtp

        /// <summary>
        /// SMTP 서버의 Header, Content 데이터를 입력하는 메서드입니다.
        /// </summary>
        /// <param name="From">발신자 이메일 주소</param>
        /// <param name="To">수신자 이메일 주소</param>
        /// <param name="Subject">이메일 제목</param>
        /// <param name="Body">이메일 본문</param>
        public void SendEmail(string From, string To, string Subject, string Body)
        {
            try
            {
                // The single address is wrapped in a one-item list, and the body is sent as HTML.
                ArrayList toList = new ArrayList();
                toList.Add(To);

                SendEmail(From, toList, null, null, Subject, Body, MessageType.Html);
            }
            catch (Common.Net.SmtpException ex)
            {
                throw new ArgumentException("[" + ex.Source + "] " + ex.Message);
            }
            catch
            {
                throw;
            }
        }


        /// <summary>
        /// SMTP 서버의 Header, Content 데이터를 입력하는 메서드입니다.
        /// </summary>
        /// <param name="From">발신자 이메일 주소</param>
        /// <param name="To">수신자 이메일 주소</param>
        /// <param name="Cc">이중 발송 수신자 이메일 주소</param>
        /// <param name="Subject">이메일 제목</param>
        /// <param name="Body">이메일 본문</param>
        public void SendEmail(string From, string To, string Cc, string Subject, string Body)
        {
            try
            {
                var myToList = new ArrayList();
                myToList.Add(To);

                var myCcList = new ArrayList();
                // The Cc string is added even when it is null or empty, so the list always holds
                // one item.
                myCcList.Add(Cc);

                SendEmail(From, myToList, myCcList, null, Subject, Body, MessageType.Html);
            }
            catch (Common.Net.SmtpException ex)
            {
                throw new ArgumentException("[" + ex.Source + "] " + ex.Message);
            }
            catch
            {
                throw;
            }
        }


        /// <summary>
        /// SMTP 서버의 Header, Content 데이터를 입력하는 메서드입니다.
        /// </summary>
        /// <param name="From">발신자 이메일 주소</param>
        /// <param name="To">수신자 이메일 주소</param>
        /// <param name="Cc">이중 발송 수신자 이메일 주소</param>
        /// <param name="Bcc">숨은 수신자 이메일 주소</param>
        /// <param name="Subject">이메일 제목</param>
        /// <param name="Body">이메일 본문</param>
        public void SendEmail(string From, string To, string Cc, string Bcc, string Subject, string Body)
        {
            try
            {
                var myToList = new ArrayList();
                myToList.Add(To);

                var myCcList = new ArrayList();
                myCcList.Add(Cc);

                var myBccList = new ArrayList();
                myBccList.Add(Bcc);

                SendEmail(From, myToList, myCcList, myBccList, Subject, Body, MessageType.Html);
            }
            catch (Common.Net.SmtpException ex)
            {
                throw new ArgumentException("[" + ex.Source + "] " + ex.Message);
            }
            catch
            {
                throw;
            }
        }


        /// <summary>
        /// SMTP 서버의 Header, Content 데이터를 입력하는 메서드입니다.
        /// </summary>
        /// <param name="From">발신자 이메일 주소</param>
        /// <param name="To">수신자 이메일 주소</param>
        /// <param name="Cc">이중 발송 수신자 이메일 주소</param>
        /// <param name="Bcc">숨은 수신자 이메일 주소</param>
        /// <param name="Subject">이메일 제목</param>
        /// <param name="Body">이메일 본문</param>
        /// <param name="MessageType">이메일 본문 유형</param>
        public void SendEmail(string From, ArrayList To, ArrayList Cc, ArrayList Bcc, string Subject, string Body, MessageType MessageType)
        {
            try
            {
                var emailMessage = new Common.Net.EmailMessage();

                emailMessage.From = From;
                emailMessage.To = To;

                // A null Cc or Bcc list leaves the message property untouched rather than
                // assigning null.
                if (Cc != null)
                {
                    emailMessage.Cc = Cc;
                }

                if (Bcc != null)
                {
                    emailMessage.Bcc = Bcc;
                }

                emailMessage.Subject = Subject;
                emailMessage.Body = Body;
                emailMessage.MessageType = (Common.Net.EmailMessage.EmailType)MessageType;

                var smtpServer = new Common.Net.SMTPServer();
                // SMTP tracing follows the form's TraceSmtpLog setting for each send.
                smtpServer.TraceSmtpLog = this.TraceSmtpLog;
                smtpServer.EmailMessage = emailMessage;
                smtpServer.Send();
            }
            catch (Common.Net.SmtpException ex)
            {
                // An SMTP failure is rethrown as an ArgumentException whose message is "[" +
                // source + "] " + message, for example "[Mailer] Connection refused". The original
                // exception is not kept as the inner exception.
                throw new ArgumentException("[" + ex.Source + "] " + ex.Message);
            }
            catch
            {
                throw;
            }
        }
        #endregion

        #region method - datetime

        /// <summary>
        /// Unix Timestamp를 Datetime으로 변환하는 메서드입니다.
        /// </summary>
        /// <param name="Timestamp">Unix Timestamp</param>
        public DateTime ConvertFromUnixTimestamp(Double Timestamp)
        {
            return Common.DateTime.ConvertFromUnixTimestamp(Timestamp);
        }


        /// <summary>
        /// Datetime를 Unix Timestamp으로 변환하는 메서드입니다.
        /// </summary>
        /// <param name="Date">변환할 날짜</param>
        public Double ConvertToUnixTimestamp(DateTime Date)
        {
            return Common.DateTime.ConvertToUnixTimestamp(Date);
        }


        /// <summary>
        /// 문자열을 포멧에 맞게 날짜로 변환하는 메서드입니다.
        /// </summary>
        /// <param name="Input">문자열</param>
        public DateTime ParseDate(string Input)
        {
            return Common.DateTime.ParseDate(Input);
        }

        #endregion

        #region method - messagebox

        /// <summary>
        /// 메시지 상자에 메시지를 표시하고, 사용자가 하나의 단추를 선택할 때가지 기다리고, 단추를 누르면 사용자의 선택값을 숫자로 반환합니다.
        /// </summary>
        /// <param name="Message">텍스트</param>
        public DialogResult Ask(string Message)
        {
            DialogResult _retValue = DialogResult.None;

            // Invoke runs the box on the thread that owns this form and blocks until the user
            // answers, so a worker thread can call this method. The form's handle must already
            // exist.
            this.Invoke(new Action(() =>
            {
                _retValue = System.Windows.Forms.MessageBox.Show(Message, GetAppName(), MessageBoxButtons.YesNo, MessageBoxIcon.Question);
            }));

            return _retValue;
        }

        /// <summary>
        /// 메시지 상자에 메시지를 표시하고, 사용자가 하나의 단추를 선택할 때가지 기다립니다.
        /// </summary>
        /// <param name="Message">텍스트</param>
        public void Info(string Message)
        {
            this.Invoke(new Action(() =>
            {
                System.Windows.Forms.MessageBox.Show(this, Message, GetAppName(), MessageBoxButtons.OK, MessageBoxIcon.Information);
            }));
        }


        /// <summary>
        /// 메시지 상자에 메시지를 표시하고, 사용자가 하나의 단추를 선택할 때가지 기다립니다.
        /// </summary>
        /// <param name="Message">텍스트</param>
        public void Warning(string Message)
        {
            this.Invoke(new Action(() =>
            {
                System.Windows.Forms.MessageBox.Show(Message, GetAppName(), MessageBoxButtons.OK, MessageBoxIcon.Warning);
            }));
        }

        /// <summary>
        /// 오류를 보고하는 메서드입니다.
        /// </summary>
        /// <param name="Error">Exception class</param>
        public void Error(Exception Error)
        {
            // The exception is logged before the dialog is shown, so it is recorded even if the
            // dialog itself fails.
            Logger.Error(Error);

            var _report = new ErrorReport();
            _report.ErrorException = Error;
            // The report dialog keeps this form as its caller.
            _report.ErrorCallerForm = this;

            this.Invoke(new Action(() =>
            {
                _report.ShowDialog(this);
            }));
        }

        #endregion

        #region method - utils

        /// <summary>
        /// 입력값을 Boolean으로 변환하는 메서드입니다.
        /// </summary>
        /// <param name="_objVal"></param>
        /// <returns></returns>
        public bool GetBool(object _objVal)
        {
            return Common.Miscellaneous.GetBool(_objVal);
        }


        /// <summary>
        /// 입력값을 Boolean으로 변환하는 메서드입니다.
        /// </summary>
        /// <param name="_intVal"></param>
        /// <returns></returns>
        public bool GetBool(int _intVal)
        {
            return Common.Miscellaneous.GetBool(_intVal);
        }


        /// <summary>
        /// 입력값을 Boolean으로 변환하는 메서드입니다.
        /// </summary>
        /// <param name="_strVal"></param>
        /// <returns></returns>
        public bool GetBool(string _strVal)
        {
            return Common.Miscellaneous.GetBool(_strVal);
        }


        /// <summary>
        /// Value값을 10진수 문자열로 변환하는 메서드입니다.
        /// </summary>
        /// <param name="Value">10진수로 변환할 값</param>
        public string GetNumber(object Value)
        {
            return Common.Miscellaneous.GetNumber(Value);
        }


        /// <summary>
        /// Value값을 자리수를 정하여 10진수 문자열로 변환하는 메서드입니다.
        /// </summary>
        /// <param name="Value">자리수를 정하여 10진수로 변환할 값</param>
        /// <param name="Decnum">변환할 소수점 자리수</param>
        public string GetNumber(object Value, int Decnum)
        {
            return Common.Miscellaneous.GetNumber(Value, Decnum);
        }


        /// <summary>
        /// 데이터 크기를 확인하는 메서드입니다.
        /// </summary>
        /// <param name="DataLength">데이터 size(byte)</param>
        public string GetDataAmount(long DataLength)
        {
            return Common.Miscellaneous.GetDataAmount(DataLength);
        }


        /// <summary>
        /// 유니크한 키값(25글자)을 가져오는 메서드입니다.
        /// </summary>
        [Browsable(false)]
        public string GetUniqueID
        {
            // In the designer an empty string is returned instead of a generated ID.
            get
            {
                if (DesignMode)
                    return "";

                return Common.Miscellaneous.UniqueID;
            }
        }

        /// <summary>
        /// 지정한 길이의 유니크한 키값을 가져오는 메서드입니다.
        /// </summary>
        /// <param name="MaxSize">키값의 길이</param>
        public string GetUniqueKey(int MaxSize)
        {
            try
            {
                return Common.Miscellaneous.GetUniqueKey(MaxSize);
            }
            catch
            {
                throw;
            }
        }

        /// <summary>
        /// C#에서 Http queryString 처럼 간단하게 꺼내 쓸 수 있는 방식의 문자열을 검색하는 메서드입니다.
        /// </summary>
        /// <param name="Source">원본 문자열</param>
        /// <param name="Key">찾을 문자열의 key</param>
        /// <param name="Seperator">문자열 구분 값</param>
        public string GetAttributeValue(string Source, string Key, string Seperator)
        {
            return Common.Miscellaneous.GetAttributeValue(Source, Key, Seperator);
        }


        /// <summary>
        /// 컴퓨터 고유 아이디를 가져오는 메서드입니다.
        /// </summary>
        /// <returns>컴퓨터 고유 아이디</returns>
        public string GetComputerID()
        {
            return Common.Miscellaneous.GetComputerID();
        }


        /// <summary>
        /// 컴퓨터 이름을 가져오는 메서드입니다.
        /// </summary>
        /// <returns>컴퓨터 이름</returns>
        public string GetComputerName()
        {
            return Common.Miscellaneous.GetComputerName();
        }


        /// <summary>
        /// 사용자 이름을 가져오는 메서드입니다.
        /// </summary>
        /// <returns>사용자 이름</returns>
        public string GetUserName()
        {
            return Common.Miscellaneous.GetUserName();
        }


        /// <summary>
        /// 도메인 이름을 가져오는 메서드입니다.
        /// </summary>
        /// <returns>도메인 이름</returns>
        public string GetDomainName()
        {
            return Common.Miscellaneous.GetDomainName();
        }


        /// <summary>
        /// 프로그램 이름 가져오는 메서드입니다.
        /// </summary>
        /// <returns>프로그램 이름</returns>
        public string GetAppName()
        {
            return Common.Miscellaneous.GetAppName();
        }


        /// <summary>
        /// 프로그램 버전을 가져오는 메서드입니다.
        /// </summary>
        /// <returns>프로그램 버전</returns>
        public string GetAppVersion()
        {
            return Common.Miscellaneous.GetAppVersion();
        }


        /// <summary>
        /// 플랫폼 이름을 가져오는 메서드입니다.
        /// </summary>
        /// <returns>플랫폼 이름</returns>
        public string GetPlatformName()
        {
            return Common.Miscellaneous.GetPlatformName();
        }


        /// <summary>
        /// 운영체제 버전 번호를 가져오는 메서드입니다.
        /// </summary>
        /// <returns>운영체제 버전 번호</returns>
        public string GetOSVersion()
        {
            return Common.Miscellaneous.GetOSVersion();
        }


        /// <summary>
        /// 운영체제 세부 버전 번호를 가져오는 메서드입니다.
        /// </summary>
        /// <returns>운영체제 세부 버전 번호</returns>
        public string GetOSDetailVersion()
        {
            return Common.Miscellaneous.GetOSDetailVersion();
        }


        /// <summary>
        /// 운영체제 세부 버전 명을 가져오는 메서드입니다.
        /// </summary>
        /// <returns>운영체제 세부 버전 명</returns>
        public string GetOSFriendlyVersion()
        {
            return Common.Miscellaneous.GetOSFriendlyVersion();
        }


        /// <summary>
        /// IP 주소를 가져오는 메서드입니다.
        /// </summary>
        /// <returns>IP 주소</returns>
        public string GetIPAddress()
        {
            return Common.Miscellaneous.GetIPAddress();
        }


        /// <summary>
        /// 현재 실행 중인 프로그램들의 정보를 가져오는 메서드입니다.
        /// </summary>
        /// <returns>프로세스 정보</returns>
        public string GetProcessInfo()
        {
            var processInfo = string.Empty;
            // Any failure while listing stops the loop and returns the lines gathered so far
            // instead of throwing.
            try
            {
                if (DesignMode)
                    return processInfo;

                // Processes are grouped by name and only the first of each group is kept, then
                // sorted by name. Ten copies of one program produce a single line.
                foreach (var ps in Process.GetProcesses().GroupBy(x => x.ProcessName).Select(y => y.FirstOrDefault()).OrderBy(t => t.ProcessName).ToArray())
                {
                    string moduleFileName = string.Empty;
                    try
                    {
                        // Reading the main module can throw, for example for system processes or
                        // processes of another bitness. In that case the path stays empty and the
                        // process is still listed.
                        moduleFileName = ps.Modules[0].FileName;
                    }
                    catch
                    {
                    }

                    // Each line has the form "[T]title;[P]name;[L]path" followed by CRLF.
                    // Processes without a window have an empty title.
                    processInfo += string.Format("[T]{0};[P]{1};[L]{2}\r\n", ps.MainWindowTitle, ps.ProcessName, moduleFileName);
                }

            }
            catch
            {
            }

            return processInfo;
        }

        #endregion

        #region method - errorreport
        public virtual void ErrorReport(object sender, ErrorReportEventArgs e)
        {
            // The event is raised only when a handler is attached, so with no subscriber the call
            // does nothing.
            if (ErrorReported != null)
                ErrorReported(sender, e);
        }


        /// <summary>
        /// html로 된 오류 보고 페이지를 보여주는 메서드입니다.
        /// </summary>
        /// <param name="Exception"></param>
        public string GetErrorReportHtml(Exception Exception)
        {
            var ret = string.Empty;

            try
            {
                var error = new Common.ErrorReport();
                ret = error.GetErrorReportHtml(Exception);
                
            }
            catch
            {
                throw;
            }

            return ret;
        }
        #endregion
    }
}
