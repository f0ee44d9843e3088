using System;
using System.ComponentModel;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Windows.Forms;
using System.IO;
using System.Xml.Linq;
using System.Data;
using IXVIVEX.Common;
using IXVIVEX.Common.Database;
using IXVIVEX.Common.Encoding;
using IXVIVEX.Common.Encryption;
using IXVIVEX.Common.Net;
using IXVIVEX.International;
using IXVIVEX.Windows.Controls;

namespace IXVIVEX.Windows
{
	public partial class BaseControl : UserControl
	{
		#region 멤버 변수 선언

		/// <summary>
		/// Guards _dacLibList. Both InitializeDacLibrary overloads hold it for the whole
		/// lookup-or-create step.
		/// </summary>
		private object _lockObject = new object();
		/// <summary>
		/// Holds one DacLibrary per distinct ConnectionStringPlainText, created lazily by
		/// InitializeDacLibrary and shared by every later call that resolves to the same string.
		/// Entries are only ever added, never removed or replaced. Each instance therefore keeps
		/// KeepDatabaseConnection and whatever other state it holds for as long as this control
		/// lives. The list stays null until the first database call.
		/// </summary>
		private List<DacLibrary> _dacLibList;

		private IXVIVEX.Common.Encryption.RSA rsa;

		#endregion

		#region 생성자 선언

		/// <summary>
		/// Applies DefaultValueAttribute defaults. Outside the designer it then validates the
		/// license and makes sure the user info directory and file exist. Any failure is logged and
		/// rethrown, so the control is not created.
		/// </summary>
		public BaseControl()
		{
			InitializeComponent();

			try
			{
				// Runs after InitializeComponent, so every property of the runtime type that
				// carries a DefaultValueAttribute is set to that default, overriding any value
				// InitializeComponent gave it. This includes inherited Control properties and
				// properties declared in subclasses. The AutoScaleMode that InitializeComponent
				// set to Font ends up as None here, and that is the hiding auto-property declared
				// in this class, not the one inherited from UserControl. A subclass constructor
				// body runs after this loop and can still assign its own values.
				foreach (PropertyDescriptor _prop in TypeDescriptor.GetProperties(this))
				{
					DefaultValueAttribute _attr = (DefaultValueAttribute)_prop.Attributes[typeof(DefaultValueAttribute)];

					if (_attr != null)
						_prop.SetValue(this, _attr.Value);
				}

				if (this.DesignMode == false)
				{
					// License validation comes before any file work; if it throws, nothing is
					// created on disk.
					LicenseManager.ValidateLicense();

					string _userInfoDirectory = IXVIVEX.Common.UserInfo.UserInfoDirectoryPath;
					string _userInfoFile = IXVIVEX.Common.UserInfo.UserInfoFilePath;

					// The directory must exist before XElement.Save can write the file into it.
					if (Directory.Exists(_userInfoDirectory) == false)
						Directory.CreateDirectory(_userInfoDirectory);

					// An existing file is never overwritten. Only a missing file is created, with
					// an empty UserInfo root element.
					if (File.Exists(_userInfoFile) == false)
					{
						XElement _element = new XElement("UserInfo");
						_element.Save(_userInfoFile);
					}
				}
			}
			catch (Exception _ex)
			{
				// Logged before rethrowing so a failed construction leaves a log entry; the bare
				// throw keeps the original stack trace.
				Logger.Error(_ex);
				throw;
			}
		}

		#endregion

		#region Database 관련

		#region 속성(Properties) 정의

		/// <summary>
		/// SQLite 데이터베이스가 암호화가 되어있을 경우, 암호를 해제하는 용도로 사용되는 암호를 가져오거나 저장합니다.
		/// </summary>
		public string SQLiteDecryptionPassword { get; set; }

		/// <summary>
		/// Data Access Component에서 사용되는 데이터베이스 연결 시간 초과를 설정하거나, 현재 설정된 값을 가져옵니다.
		/// </summary>
		public int ConnectionTimeOut { get; set; }

		/// <summary>
		/// Returns the cached DacLibrary for the default connection, creating it when needed. The
		/// lookup against WinConfiguration.GetDefaultConnection only happens on calls after the
		/// very first database call on this control.
		/// </summary>
		private DacLibrary InitializeDacLibrary()
		{
			lock (_lockObject)
			{
				DacLibrary _objDac = null;

				try
				{
					if (_dacLibList == null)
					{
						// First database call on this control: the list is created and one
						// instance from the parameterless DacLibrary constructor is added without
						// any matching and without setting Encryption. Whatever connection that
						// constructor picks becomes the first cached entry.
						_dacLibList = new List<DacLibrary>();

						if (_objDac == null)
						{
							_objDac = new DacLibrary();

							// SQLiteDecryptionPassword is copied only when an instance is created.
							// Changing the property after the first database call for a connection
							// string does not reach the cached instance.
							_objDac.SQLiteDecryptionPassword = this.SQLiteDecryptionPassword;
							_dacLibList.Add(_objDac);
						}
					}
					else
					{
						// The default connection is read again on every call after the first. If
						// it now yields a different plain-text string, a new instance is added and
						// the earlier one stays in the list.
						IXVIVEX.Common.Configuration.Connection _defConn = WinConfiguration.GetDefaultConnection();
						// Matching uses ConnectionStringPlainText only; Name, ProviderName and
						// Encryption play no part. An instance is added only when no match exists,
						// so apart from the first-call entry each string maps to exactly one
						// entry, and [0] is that entry.
						DacLibrary[] _objDacArray = _dacLibList.Where(t => t.ConnectionStringPlainText == _defConn.ConnectionStringPlainText).ToArray();

						if (_objDacArray.Length == 0)
						{
							// The cached instance gets its own Connection object built from
							// ConnectionString, Name, ProviderName and Encryption, and Encryption is
							// also assigned on the library below. Later changes to the configuration object do not
							// reach it.
							_objDac = new DacLibrary(new IXVIVEX.Common.Configuration.Connection() { ConnectionString = _defConn.ConnectionString, Name = _defConn.Name, ProviderName = _defConn.ProviderName, Encryption = _defConn.Encryption });

							_objDac.SQLiteDecryptionPassword = this.SQLiteDecryptionPassword;
							_objDac.Encryption = _defConn.Encryption;

							_dacLibList.Add(_objDac);
						}
						else
							_objDac = _objDacArray[0];
					}

					// Applied on every lookup, so a new positive ConnectionTimeOut reaches a
					// cached instance on the next call. Zero or a negative value leaves the
					// instance's current timeout as it is and does not restore an earlier one.
					if (this.ConnectionTimeOut > 0)
						_objDac.ConnectionTimeOut = this.ConnectionTimeOut;
				}
				catch
				{
					throw;
				}

				// The lock ends with this return. Callers run their database work on the instance
				// without holding it.
				return _objDac;
			}
		}

		/// <summary>
		/// Same cache as the parameterless overload, keyed by the plain-text string of the given
		/// Connection. A Connection whose string equals the default connection's resolves to the
		/// same instance as the parameterless overloads.
		/// </summary>
		private DacLibrary InitializeDacLibrary(Connection Connection)
		{
			lock (_lockObject)
			{
				DacLibrary _objDac = null;

				try
				{
					if (_dacLibList == null)
					{
						_dacLibList = new List<DacLibrary>();

						if (_objDac == null)
						{
							// If this overload makes the first database call, the given Connection
							// becomes the first cached entry. A later parameterless call then
							// compares the default connection against it and adds a separate
							// instance only if the strings differ.
							_objDac = new DacLibrary(new IXVIVEX.Common.Configuration.Connection() { ConnectionString = Connection.ConnectionString, Name = Connection.ConnectionName, ProviderName = Connection.ProviderName, Encryption = Connection.Encryption });

							_objDac.SQLiteDecryptionPassword = this.SQLiteDecryptionPassword;
							_objDac.Encryption = Connection.Encryption;
							_dacLibList.Add(_objDac);
						}
					}
					else
					{
						// Two Connection objects that differ only in ConnectionName, ProviderName
						// or Encryption share one instance, and the values from whichever came
						// first stay in it.
						DacLibrary[] _objDacArray = _dacLibList.Where(t => t.ConnectionStringPlainText == Connection.ConnectionStringPlainText).ToArray();

						if (_objDacArray.Length == 0)
						{
							_objDac = new DacLibrary(new IXVIVEX.Common.Configuration.Connection() { ConnectionString = Connection.ConnectionString, Name = Connection.ConnectionName, ProviderName = Connection.ProviderName, Encryption = Connection.Encryption });

							_objDac.SQLiteDecryptionPassword = this.SQLiteDecryptionPassword;
							_objDac.Encryption = Connection.Encryption;

							_dacLibList.Add(_objDac);
						}
						else
							_objDac = _objDacArray[0];
					}

					if (this.ConnectionTimeOut > 0)
						_objDac.ConnectionTimeOut = this.ConnectionTimeOut;
				}
				catch
				{
					throw;
				}

				return _objDac;
			}
		}

		#endregion

		#region Open Database Connection

		/// <summary>
		/// 현재 컨트롤에서 사용하는 Data Access Component의 연결 이후 처리방식에서 현재 데이터베이스 연결을 유지하도록 설정하고, 데이터베이스 연결을 시도합니다.
		/// </summary>
		public void OpenDatabaseConnection()
		{
			try
			{
				DacLibrary _objDac = InitializeDacLibrary();
				// The flag is set on the cached instance, so it stays on for every later call that
				// resolves to the default connection until CloseDatabaseConnection clears it.
				_objDac.KeepDatabaseConnection = true;
				_objDac.OpenDatabaseConnection();
			}
			catch { throw; }
		}

		/// <summary>
		/// 연결을 유지하도록 설정하고 지정된 접속을 데이터베이스 오픈합니다.
		/// </summary>
		/// <param name="Connection">데이터베이스 접속 정보를 지정합니다.</param>
		public void OpenDatabaseConnection(Connection Connection)
		{
			try
			{
				DacLibrary _objDac = InitializeDacLibrary(Connection);
				// Opens with the DataBaseType of the given Connection. The keep flag stays on the
				// cached instance shared by all Connections with the same plain-text string.
				_objDac.KeepDatabaseConnection = true;
				_objDac.OpenDatabaseConnection(Connection.DataBaseType);
			}
			catch { throw; }
		}

		#endregion

		#region Close Database Connection

		/// <summary>
		/// 현재 컨트롤에서 사용하는 Database Access Component의 연결 유지 설정 해제하고, 데이터베이스 연결을 닫습니다.
		/// </summary>
		public void CloseDatabaseConnection()
		{
			try
			{
				DacLibrary _objDac = InitializeDacLibrary();
				// Clears the flag before closing. The instance stays in the cache, so the next
				// database call resolves to it again.
				_objDac.KeepDatabaseConnection = false;
				_objDac.CloseDatabaseConnection();
			}
			catch { throw; }
		}

        /// <summary>
        /// 지정된 접속의 연결 유지 설정 해제하고, 데이터베이스 연결을 닫습니다.
        /// </summary> 
		public void CloseDatabaseConnection(Connection Connection)
		{
			try
			{
				DacLibrary _objDac = InitializeDacLibrary(Connection);
				// Closes with the DataBaseType of the given Connection, on the instance shared by
				// every Connection with the same plain-text string.
				_objDac.KeepDatabaseConnection = false;
				_objDac.CloseDatabaseConnection(Connection.DataBaseType);
			}
			catch { throw; }
		}

		#endregion

		#region Database Connection Test

		/// <summary>
		/// 현재 컨트롤에서 사용하는 Database Access Component의 설정값에 따른 데이터베이스 연결을 시도합니다.
		/// </summary>
		public bool DatabaseConnectionTest(DataBaseType DataBaseType, string ServerAddress, string UID, string PWD, string DatabaseName)
		{
			bool _retVal = false;

			try
			{
				// This static call does not create, look up or change any cached instance, and
				// ConnectionTimeOut and SQLiteDecryptionPassword have no effect on it.
				_retVal = DacLibrary.ConnectionTest(DataBaseType, ServerAddress, UID, PWD, DatabaseName);
			}
			catch { throw; }

			return _retVal;
		}

		/// <summary>
		/// Oracle, SQLite 데이터베이스는 다중 데이터베이스 접속의 문제로 데이터베이스 명이 필요 없어 더 유용합니다.
		/// </summary>
		public bool DatabaseConnectionTest(DataBaseType DataBaseType, string ServerAddress, string UID, string PWD)
		{
			bool _retVal = false;

			try
			{
				_retVal = DacLibrary.ConnectionTest(DataBaseType, ServerAddress, UID, PWD);
			}
			catch { throw; }

			return _retVal;
		}

		#endregion

		#region BeginTransaction

		/// <summary>
		/// 현재 컨트롤에서 사용하는 Database Access Component의 현재 활성화된 데이터베이스 연결개체에 생성된 각 트랜잭션의 실행 범위는 관리자가 지정한 유효한 트랜잭션의 제한 시간 (초)이 경과될 때까지만 유지되며, 시간이 초과된 후에는 대기중인 연결 개체의 데이터는 모두 폐기됩니다.
		/// </summary>
		public void BeginTransaction()
		{
			try
			{
				// Begin, Commit and Rollback each resolve the instance again, and they reach the
				// same one only while the key matches. The parameterless forms pair with each
				// other. A Connection form pairs with any Connection that has the same plain-text
				// string, and with the parameterless forms only when that string is also the
				// default connection's.
				InitializeDacLibrary().BeginTransaction();
			}
			catch { throw; }
		}

		/// <summary>
		/// 지정된 데이터베이스 타입에 해당하는 접속을 데이터베이스 연결개체에 생성된 각 트랜잭션의 실행 범위는 관리자가 지정한 유효한 트랜잭션의 제한 시간 (초)이 경과될 때까지만 유지되며, 시간이 초과된 후에는 대기중인 연결 개체의 데이터는 모두 폐기됩니다.
		/// </summary>
		/// <param name="Connection">데이터베이스를 오픈할 연결 정보를 지정합니다.</param>
		public void BeginTransaction(Connection Connection)
		{
			try
			{
				// Commit and Rollback must be given a Connection with the same plain-text string
				// to reach the instance this call starts on.
				InitializeDacLibrary(Connection).BeginTransaction();
			}
			catch { throw; }
		}

		#endregion

		#region CommitTransaction

		/// <summary>
		/// 현재 컨트롤에서 사용하는 Database Access Component의 데이터베이스에 대한 트랜잭션을 커밋합니다.
		/// </summary>
		public void CommitTransaction()
		{
			try
			{
				InitializeDacLibrary().CommitTransaction();
			}
			catch { throw; }
		}

		/// <summary>
		/// 지정된 데이터베이스 타입에 해당하는 접속을 데이터베이스에 대한 트랜잭션을 커밋합니다.
		/// </summary>
		/// <param name="Connection">데이터베이스를 오픈할 연결 정보를 지정합니다.</param>
		public void CommitTransaction(Connection Connection)
		{
			try
			{
				InitializeDacLibrary(Connection).CommitTransaction();
			}
			catch { throw; }
		}

		#endregion

		#region RollbackTransaction

		/// <summary>
		/// 현재 컨트롤에서 사용하는 Database Access Component의 데이터베이스에 대한 트랜잭션을 롤백합니다.
		/// </summary>
		public void RollbackTransaction()
		{
			try
			{
				InitializeDacLibrary().RollbackTransaction();
			}
			catch { throw; }
		}

		/// <summary>
		/// 지정된 데이터베이스 타입에 해당하는 접속을 데이터베이스에 대한 트랜잭션을 롤백합니다.
		/// </summary>
		/// <param name="Connection">데이터베이스를 오픈할 연결 정보를 지정합니다.</param>
		public void RollbackTransaction(Connection Connection)
		{
			try
			{
				InitializeDacLibrary(Connection).RollbackTransaction();
			}
			catch { throw; }
		}

		#endregion

		#region ExecuteNonQuery

		/// <summary>
		/// 현재 컨트롤에서 사용하는 Database Access Component의 ExecuteNonQuery 메서드는 Insert, Update, Delete 문을 실행할 때 사용합니다.
		/// </summary>
		/// <param name="ProcedureName">ExecuteNonQuery 메서드를 호출할 프로시저 (스토어드 프로시저, 함수 등)의 이름입니다.</param>
		/// <param name="Params">프로시저의 파라미터입니다.</param>
		/// <returns>일괄 처리 요청 내에서 하나 이상의 프로시저(스토어드 프로시저, 함수 등)를 실행하는 경우 INSERT, DELETE, UPDATE 문으로 영향을 받은 행 수의 합계가 반환되며, Select문 실행 시에는 -1이 반환됩니다.</returns>
		public int ExecuteNonQuery(string ProcedureName, params object[] Params)
		{
			// The -1 start value is never returned on failure, because the exception is rethrown;
			// on success it is overwritten.
			int _retVal = -1;

			try
			{
				_retVal = InitializeDacLibrary().ExecuteNonQuery(ProcedureName, Params);
			}
			catch { throw; }

			return _retVal;
		}

		/// <summary>
		/// ExecuteNonQuery 메서드는 Insert, Update, Delete 문을 실행할 때 사용합니다.
		/// </summary>
		/// <param name="Connection">데이터베이스를 오픈할 연결 정보를 지정합니다.</param>
		/// <param name="ProcedureName">ExecuteNonQuery 메서드를 호출할 프로시저 (스토어드 프로시저, 함수 등)의 이름입니다.</param>
		/// <param name="Params">프로시저의 파라미터입니다.</param>
		/// <returns>일괄 처리 요청 내에서 하나 이상의 프로시저(스토어드 프로시저, 함수 등)를 실행하는 경우 INSERT, DELETE, UPDATE 문으로 영향을 받은 행 수의 합계가 반환되며, Select문 실행 시에는 -1이 반환됩니다.</returns>
		public int ExecuteNonQuery(Connection Connection, string ProcedureName, params object[] Params)
		{
			int _retVal = -1;

			try
			{
				_retVal = InitializeDacLibrary(Connection).ExecuteNonQuery(ProcedureName, Params);
			}
			catch { throw; }

			return _retVal;
		}

		/// <summary>
		/// 현재 컨트롤에서 사용하는 Database Access Component의 ExecuteNonQuery 메서드는 Insert, Update, Delete 문을 실행할 때 사용합니다.
		/// </summary>
		/// <param name="ProcedureName">ExecuteNonQuery 메서드를 호출할 프로시저 (스토어드 프로시저, 함수 등)의 이름입니다.</param>
		/// <param name="InputParams">프로시저의 파라미터로 Key:파라미터이름, Value:파라미터값 을 지정합니다.</param>
		/// <returns>일괄 처리 요청 내에서 하나 이상의 프로시저(스토어드 프로시저, 함수 등)를 실행하는 경우 INSERT, DELETE, UPDATE 문으로 영향을 받은 행 수의 합계가 반환되며, Select문 실행 시에는 -1이 반환됩니다.</returns>
		public int ExecuteNonQuery(string ProcedureName, Dictionary<object, object> InputParams)
		{
			int _retVal = -1;

			try
			{
				_retVal = InitializeDacLibrary().ExecuteNonQuery(ProcedureName, InputParams);
			}
			catch
			{
				throw;
			}

			return _retVal;
		}

		/// <summary>
		/// ExecuteNonQuery 메서드는 Insert, Update, Delete 문을 실행할 때 사용합니다.
		/// </summary>
		/// <param name="Connection">데이터베이스를 오픈할 연결 정보를 지정합니다.</param>
		/// <param name="ProcedureName">ExecuteNonQuery 메서드를 호출할 프로시저 (스토어드 프로시저, 함수 등)의 이름입니다.</param>
		/// <param name="InputParams">프로시저의 파라미터로 Key:파라미터이름, Value:파라미터값 을 지정합니다.</param>
		/// <returns>일괄 처리 요청 내에서 하나 이상의 프로시저(스토어드 프로시저, 함수 등)를 실행하는 경우 INSERT, DELETE, UPDATE 문으로 영향을 받은 행 수의 합계가 반환되며, Select문 실행 시에는 -1이 반환됩니다.</returns>
		public int ExecuteNonQuery(Connection Connection, string ProcedureName, Dictionary<object, object> InputParams)
		{
			int _retVal = -1;

			try
			{
				_retVal = InitializeDacLibrary(Connection).ExecuteNonQuery(ProcedureName, InputParams);
			}
			catch { throw; }

			return _retVal;
		}

        /// <summary>
        /// ExecuteNonQuery 메서드는 Insert, Update, Delete 문을 실행할 때 사용합니다.
        /// </summary>
        /// <param name="Query">ExecuteNonQuery 메서드를 호출할 쿼리(문자열, 파일명 등)입니다.</param>
        /// <returns>Insert, Update, Delete 문으로 영향을 받은 행 수(rows affected)입니다.</returns>
		public int ExecuteNonQuery(string Query)
		{
			int _retVal = -1;

			try
			{
				_retVal = InitializeDacLibrary().ExecuteNonQuery(Query);
			}
			catch { throw; }

			return _retVal;
		}

		/// <summary>
		/// ExecuteNonQuery 메서드는 Insert, Update, Delete 문을 실행할 때 사용합니다.
		/// </summary>
		/// <param name="Encoding">문자 인코딩을 지정합니다.</param>
		/// <param name="Query">ExecuteNonQuery 메서드를 호출할 쿼리(문자열, 파일명 등)입니다.</param>
		/// <returns>Insert, Update, Delete 문으로 영향을 받은 행 수(rows affected)입니다.</returns>
		public int ExecuteNonQuery(System.Text.Encoding Encoding, string Query)
		{
			int _retVal = -1;

			try
			{
				_retVal = InitializeDacLibrary().ExecuteNonQuery(Encoding, Query);
			}
			catch { throw; }

			return _retVal;
		}

        /// <summary>
        /// ExecuteNonQuery 메서드는 Insert, Update, Delete 문을 실행할 때 사용합니다.
        /// </summary>
        /// <param name="Connection">데이터베이스 접근을 위한 연결 문자열</param>
        /// <param name="Query">ExecuteNonQuery 메서드를 호출할 쿼리(문자열, 파일명 등)입니다.</param>
        /// <returns>Insert, Update, Delete 문으로 영향을 받은 행 수(rows affected)입니다.</returns>
		public int ExecuteNonQuery(Connection Connection, string Query)
		{
			int _retVal = -1;

			try
			{
				_retVal = InitializeDacLibrary(Connection).ExecuteNonQuery(Query);
			}
			catch { throw; }

			return _retVal;
		}

		/// <summary>
		/// ExecuteNonQuery 메서드는 Insert, Update, Delete 문을 실행할 때 사용합니다.
		/// </summary>
		/// <param name="Connection">데이터베이스 접근을 위한 연결 문자열</param>
		/// <param name="Encoding">문자 인코딩을 지정합니다.</param>
		/// <param name="Query">ExecuteNonQuery 메서드를 호출할 쿼리(문자열, 파일명 등)입니다.</param>
		/// <returns>Insert, Update, Delete 문으로 영향을 받은 행 수(rows affected)입니다.</returns>
		public int ExecuteNonQuery(Connection Connection, System.Text.Encoding Encoding, string Query)
		{
			int _retVal = -1;

			try
			{
				_retVal = InitializeDacLibrary(Connection).ExecuteNonQuery(Encoding, Query);
			}
			catch { throw; }

			return _retVal;
		}

		#endregion

		#region GetDataTable

		/// <summary>
		/// 현재 컨트롤에서 사용하는 Database Access Component의 GetDataTable 메서드는 데이터 테이블을 반환하기 위하여 사용합니다.
		/// </summary>
		/// <param name="ProcedureName">DataTable 메서드를 호출할 프로시저의 반환값(OracleType.Cursor)을 가진 출력 파라미터명입니다.</param>
		/// <param name="Params">프로시저의 파라미터입니다.</param>
		/// <returns>입력 파라미터를 이용하여 데이터베이스에서 추출한 데이터 테이블을 반환합니다.</returns>
		public DataTable GetDataTable(string ProcedureName, params object[] Params)
		{
			// The empty table is only a placeholder. It is replaced by the result, and on failure
			// the exception propagates instead.
			DataTable _objDt = new DataTable();

			try
			{
				_objDt = InitializeDacLibrary().GetDataTable(ProcedureName, Params);
			}
			catch { throw; }

			return _objDt;
		}

		/// <summary>
		/// GetDataTable 메서드는 데이터 테이블을 반환하기 위하여 사용합니다.
		/// </summary>
		/// <param name="Connection">데이터베이스를 오픈할 연결 정보를 지정합니다.</param>
		/// <param name="ProcedureName">DataTable 메서드를 호출할 프로시저의 반환값(OracleType.Cursor)을 가진 출력 파라미터명입니다.</param>
		/// <param name="Params">프로시저의 파라미터입니다.</param>
		/// <returns>입력 파라미터를 이용하여 데이터베이스에서 추출한 데이터 테이블을 반환합니다.</returns>
		public DataTable GetDataTable(Connection Connection, string ProcedureName, params object[] Params)
		{
			DataTable _objDt = new DataTable();

			try
			{
				_objDt = InitializeDacLibrary(Connection).GetDataTable(ProcedureName, Params);
			}
			catch { throw; }

			return _objDt;
		}

        /// <summary>
        /// 현재 컨트롤에서 사용하는 Database Access Component의 GetDataTable 메서드는 데이터 테이블을 반환하기 위하여 사용합니다.
        /// </summary>
        /// <param name="ProcedureName">DataTable 메서드를 호출할 프로시저명입니다.</param>
		/// <param name="InputParams">프로시저의 입력 파라미터로 Key:파라미터이름, Value:파라미터값 을 지정합니다.</param>
		/// <param name="OutputParams">프로시저의 출력 파라미터명입니다.</param>
		/// <returns>입력 파라미터를 이용하여 데이터베이스에서 추출한 데이터 테이블을 반환합니다.</returns>
		public DataTable GetDataTable(string ProcedureName, Dictionary<object, object> InputParams, params string[] OutputParams)
		{
			DataTable _objDt = new DataTable();

			try
			{
				_objDt = InitializeDacLibrary().GetDataTable(ProcedureName, InputParams, OutputParams);
			}
			catch { throw; }

			return _objDt;
		}

        /// <summary>
        /// GetDataTable 메서드는 데이터 테이블을 반환하기 위하여 사용합니다.
        /// </summary>
        /// <param name="Connection">데이터베이스를 오픈할 연결 정보를 지정합니다.</param>
        /// <param name="ProcedureName">DataTable 메서드를 호출할 프로시저명입니다.</param>
		/// <param name="InputParams">프로시저의 입력 파라미터로 Key:파라미터이름, Value:파라미터값 을 지정합니다.</param>
		/// <param name="OutputParams">프로시저의 출력 파라미터명</param>
		/// <returns>입력 파라미터를 이용하여 데이터베이스에서 추출한 데이터 테이블을 반환합니다.</returns>
		public DataTable GetDataTable(Connection Connection, string ProcedureName, Dictionary<object, object> InputParams, params string[] OutputParams)
		{
			DataTable _objDt = new DataTable();

			try
			{
				_objDt = InitializeDacLibrary(Connection).GetDataTable(ProcedureName, InputParams, OutputParams);
			}
			catch { throw; }

			return _objDt;
		}

        /// <summary>
        /// 현재 컨트롤에서 사용하는 Database Access Component의 GetDataTable 메서드는 데이터 테이블을 반환하기 위하여 사용합니다.
        /// </summary>
        /// <param name="Query">DataTable 메서드를 호출할 쿼리(문자열, 파일명 등)입니다.</param>
		/// <returns>입력 파라미터를 이용하여 데이터베이스에서 추출한 데이터 테이블을 반환합니다.</returns>
		public DataTable GetDataTable(string Query)
		{
			DataTable _objDt = new DataTable();

			try
			{
				_objDt = InitializeDacLibrary().GetDataTable(Query);
			}
			catch { throw; }

			return _objDt;
		}

        /// <summary>
        /// GetDataTable 메서드는 데이터 테이블을 반환하기 위하여 사용합니다.
        /// </summary>
        /// <param name="Encoding">문자 인코딩을 지정합니다.</param>
        /// <param name="Query">DataTable 메서드를 호출할 쿼리(문자열, 파일명 등)입니다.</param>
		/// <returns>입력 파라미터를 이용하여 데이터베이스에서 추출한 데이터 테이블을 반환합니다.</returns>
		public DataTable GetDataTable(System.Text.Encoding Encoding, string Query)
		{
			DataTable _objDt = new DataTable();

			try
			{
				_objDt = InitializeDacLibrary().GetDataTable(Encoding, Query);
			}
			catch { throw; }

			return _objDt;
		}

        /// <summary>
        /// GetDataTable 메서드는 데이터 테이블을 반환하기 위하여 사용합니다.
        /// </summary>
        /// <param name="Connection">데이터베이스를 오픈할 연결 정보를 지정합니다.</param>
        /// <param name="Query">DataTable 메서드를 호출할 쿼리(문자열, 파일명 등)입니다.</param>
		/// <returns>입력 파라미터를 이용하여 데이터베이스에서 추출한 데이터 테이블을 반환합니다.</returns>
		public DataTable GetDataTable(Connection Connection, string Query)
		{
			DataTable _objDt = new DataTable();

			try
			{
				_objDt = InitializeDacLibrary(Connection).GetDataTable(Query);
			}
			catch { throw; }

			return _objDt;
		}

		/// <summary>
		/// GetDataTable 메서드는 데이터 테이블을 반환하기 위하여 사용합니다.
		/// </summary>
		/// <param name="Connection">데이터베이스를 오픈할 연결 정보를 지정합니다.</param>
		/// <param name="Encoding">문자 인코딩을 지정합니다.</param>
		/// <param name="Query">DataTable 메서드를 호출할 쿼리(문자열, 파일명 등)입니다.</param>
		/// <returns>입력 파라미터를 이용하여 데이터베이스에서 추출한 데이터 테이블을 반환합니다.</returns>
		public DataTable GetDataTable(Connection Connection, System.Text.Encoding Encoding, string Query)
		{
			DataTable _objDt = new DataTable();

			try
			{
				_objDt = InitializeDacLibrary(Connection).GetDataTable(Encoding, Query);
			}
			catch { throw; }

			return _objDt;
		}

		#endregion

		#region GetDataSet

		/// <summary>
		/// 현재 컨트롤에서 사용하는 Database Access Component의 GetDataSet 메서드는 데이터 셋을 반환하기 위하여 사용합니다.
		/// </summary>
		/// <param name="ProcedureName">DataSet 메서드를 호출할 스토어드 프로시저명입니다.</param>
		/// <param name="Params">프로시저의 파라미터입니다.</param>
		/// <returns>입력 파라미터를 이용하여 데이터베이스에서 추출한 데이터 테이블 배열의 컬렉션을 DataSet개체로 반환합니다.</returns>
		public DataSet GetDataSet(string ProcedureName, params object[] Params)
		{
			DataSet _objDs = new DataSet();

			try
			{
				_objDs = InitializeDacLibrary().GetDataSet(ProcedureName, Params);
			}
			catch { throw; }

			return _objDs;
		}

		/// <summary>
		/// GetDataSet 메서드는 데이터 셋을 반환하기 위하여 사용합니다.
		/// </summary>
		/// <param name="ProcedureName">DataSet 메서드를 호출할 스토어드 프로시저명입니다.</param>
		/// <param name="Connection">데이터베이스를 오픈할 연결 정보를 지정합니다.</param>
		/// <param name="Params">프로시저의 파라미터입니다.</param>
		/// <returns>입력 파라미터를 이용하여 데이터베이스에서 추출한 데이터 테이블 배열의 컬렉션을 DataSet개체로 반환합니다.</returns>
		public DataSet GetDataSet(Connection Connection, string ProcedureName, params object[] Params)
		{
			DataSet _objDs = new DataSet();

			try
			{
				_objDs = InitializeDacLibrary(Connection).GetDataSet(ProcedureName, Params);
			}
			catch { throw; }

			return _objDs;
		}

		/// <summary>
		/// 현재 컨트롤에서 사용하는 Database Access Component의 GetDataSet 메서드는 데이터 셋을 반환하기 위하여 사용합니다.
		/// </summary>
		/// <param name="ProcedureName">DataSet 메서드를 호출할 스토어드 프로시저명입니다.</param>
		/// <param name="InputParams">프로시저의 입력 파라미터로 Key:파라미터이름, Value:파라미터값 을 지정합니다.</param>
		/// <param name="OutputParams">프로시저의 출력 파라미터명입니다.</param>
		/// <returns>입력 파라미터를 이용하여 데이터베이스에서 추출한 데이터 테이블 배열의 컬렉션을 DataSet개체로 반환합니다.</returns>
		public DataSet GetDataSet(string ProcedureName, Dictionary<object, object> InputParams, params string[] OutputParams)
		{
			DataSet _objDs = new DataSet();

			try
			{
				_objDs = InitializeDacLibrary().GetDataSet(ProcedureName, InputParams, OutputParams);
			}
			catch { throw; }

			return _objDs;
		}

		/// <summary>
		/// GetDataSet 메서드는 데이터 셋을 반환하기 위하여 사용합니다.
		/// </summary>
		/// <param name="Connection">데이터베이스를 오픈할 연결 정보를 지정합니다.</param>
		/// <param name="ProcedureName">DataSet 메서드를 호출할 스토어드 프로시저명입니다.</param>
		/// <param name="InputParams">프로시저의 입력 파라미터로 Key:파라미터이름, Value:파라미터값 을 지정합니다.</param>
		/// <param name="OutputParams">프로시저의 출력 파라미터명입니다.</param>
		/// <returns>입력 파라미터를 이용하여 데이터베이스에서 추출한 데이터 테이블 배열의 컬렉션을 DataSet개체로 반환합니다.</returns>
		public DataSet GetDataSet(Connection Connection, string ProcedureName, Dictionary<object, object> InputParams, params string[] OutputParams)
		{
			DataSet _objDs = new DataSet();

			try
			{
				_objDs = InitializeDacLibrary(Connection).GetDataSet(ProcedureName, InputParams, OutputParams);
			}
			catch { throw; }

			return _objDs;
		}

		/// <summary>
		/// 현재 컨트롤에서 사용하는 Database Access Component의 GetDataSet 메서드는 데이터 셋을 반환하기 위하여 사용합니다.
		/// </summary>
		/// <param name="Query">DataSet 메서드를 호출할 쿼리명입니다.</param>
		/// <returns>입력 파라미터를 이용하여 데이터베이스에서 추출한 데이터 테이블 배열의 컬렉션을 DataSet개체로 반환합니다.</returns>
		public DataSet GetDataSet(string Query)
		{
			DataSet _objDs = new DataSet();

			try
			{
				_objDs = InitializeDacLibrary().GetDataSet(Query);
			}
			catch { throw; }

			return _objDs;
		}

		/// <summary>
		/// GetDataSet 메서드는 데이터 셋을 반환하기 위하여 사용합니다.
		/// </summary>
		/// <param name="Query">DataSet 메서드를 호출할 쿼리명입니다.</param>
		/// <param name="Encoding">문자 인코딩을 지정합니다.</param>
		/// <returns>입력 파라미터를 이용하여 데이터베이스에서 추출한 데이터 테이블 배열의 컬렉션을 DataSet개체로 반환합니다.</returns>
		public DataSet GetDataSet(System.Text.Encoding Encoding, string Query)
		{
			DataSet _objDs = new DataSet();

			try
			{
				_objDs = InitializeDacLibrary().GetDataSet(Encoding, Query);
			}
			catch { throw; }

			return _objDs;
		}

        /// <summary>
        /// GetDataSet 메서드는 데이터 셋을 반환하기 위하여 사용합니다.
        /// </summary>
        /// <param name="Connection">데이터베이스를 오픈할 연결 정보를 지정합니다.</param>
        /// <param name="Query">DataSet 메서드를 호출할 쿼리명입니다.</param>
		/// <returns>입력 파라미터를 이용하여 데이터베이스에서 추출한 데이터 테이블 배열의 컬렉션을 DataSet개체로 반환합니다.</returns>
		public DataSet GetDataSet(Connection Connection, string Query)
		{
			DataSet _objDs = new DataSet();

			try
			{
				_objDs = InitializeDacLibrary(Connection).GetDataSet(Query);
			}
			catch { throw; }

			return _objDs;
		}

		/// <summary>
		/// GetDataSet 메서드는 데이터 셋을 반환하기 위하여 사용합니다.
		/// </summary>
		/// <param name="Connection">데이터베이스를 오픈할 연결 정보를 지정합니다.</param>
		/// <param name="Encoding">문자 인코딩을 지정합니다.</param>
		/// <param name="Query">DataSet 메서드를 호출할 쿼리명입니다.</param>
		/// <returns>입력 파라미터를 이용하여 데이터베이스에서 추출한 데이터 테이블 배열의 컬렉션을 DataSet개체로 반환합니다.</returns>
		public DataSet GetDataSet(Connection Connection, System.Text.Encoding Encoding, string Query)
		{
			DataSet _objDs = new DataSet();

			try
			{
				_objDs = InitializeDacLibrary(Connection).GetDataSet(Encoding, Query);
			}
			catch { throw; }

			return _objDs;
		}

        /// <summary>
        /// GetDataSet 메서드는 데이터 셋을 반환하기 위하여 사용합니다.
        /// </summary>
        /// <param name="FunctionName">DataSet 메서드를 호출할 명령어의 이름입니다.</param>
		/// <param name="InputParams">파라미터</param>
		/// <returns>입력 파라미터를 이용하여 데이터베이스에서 추출한 데이터 테이블 배열의 컬렉션을 DataSet개체로 반환합니다.</returns>
		public DataSet GetDataSet(string FunctionName, Dictionary<object, object> InputParams)
		{
			DataSet _objDs = new DataSet();

			try
			{
				_objDs = InitializeDacLibrary().GetDataSet(FunctionName, InputParams);
			}
			catch { throw; }

			return _objDs;
		}

		/// <summary>
		/// GetDataSet 메서드는 데이터 셋을 반환하기 위하여 사용합니다.
		/// </summary>
		/// <param name="Connection">데이터베이스를 오픈할 연결 정보를 지정합니다.</param>
		/// <param name="FunctionName">DataSet 메서드를 호출할 명령어의 이름입니다.</param>
		/// <param name="InputParams">파라미터</param>
		/// <returns>입력 파라미터를 이용하여 데이터베이스에서 추출한 데이터 테이블 배열의 컬렉션을 DataSet개체로 반환합니다.</returns>
		public DataSet GetDataSet(Connection Connection, string FunctionName, Dictionary<object, object> InputParams)
		{
			DataSet _objDs = new DataSet();

			try
			{
				_objDs = InitializeDacLibrary(Connection).GetDataSet(FunctionName, InputParams);
			}
			catch { throw; }

			return _objDs;
		}

		#endregion

		#region SetListItem

		/// <summary>
		/// 일반적인 System.Windows.Forms.ComboBox나 IXVIVEX.Windows.Controls.ComboControl를 대상으로 IXVIVEX COD 헬퍼 정보를 입력합니다.
		/// </summary>
		/// <param name="ComboBox">IXVIVEX COD 헬퍼를 입력할 대상 콤보 박스의 인스턴스(System.Windows.Forms.ComboBox 또는 IXVIVEX.Windows.Controls.ComboControl)입니다.</param>
		/// <param name="CodeHelperType">코드 형식(CR : Company, DP : Department, CM : Code Master, UD : User Defined 등)</param>
		/// <param name="MainCode">상위 코드 정보(No : Company, CR : Department, Grid Code Master Code, 등)</param>
		public void SetListItem(System.Windows.Forms.ComboBox ComboBox, string CodeHelperType, string MainCode)
		{
			try
			{
				setListItem(ComboBox, CodeHelperType, MainCode, "", "", "", false);
			}
			catch { throw; }
		}

		/// <param name="ComboBox">IXVIVEX COD 헬퍼를 입력할 대상 콤보 박스의 인스턴스(System.Windows.Forms.ComboBox 또는 IXVIVEX.Windows.Controls.ComboControl)입니다.</param>
		/// <param name="CodeHelperType">코드 형식(CR : Company, DP : Department, CM : Code Master, UD : User Defined 등)</param>
		/// <param name="MainCode">상위 코드 정보(No : Company, CR : Department, Grid Code Master Code, 등)</param>
		public void SetListItem(Controls.ComboBox ComboBox, string CodeHelperType, string MainCode)
		{
			try
			{
				setListItem(ComboBox, CodeHelperType, MainCode, "", "", "", false);
			}
			catch { throw; }
		}

		/// <param name="ComboBox">IXVIVEX COD 헬퍼를 입력할 대상 콤보 박스의 인스턴스(System.Windows.Forms.ComboBox 또는 IXVIVEX.Windows.Controls.ComboControl)입니다.</param>
		/// <param name="CodeHelperType">코드 형식(CR : Company, DP : Department, CM : Code Master, UD : User Defined 등)</param>
		/// <param name="MainCode">상위 코드 정보(No : Company, CR : Department, Grid Code Master Code, 등)</param>
		/// <param name="IsFirstRowEmpty">COD 헬퍼를 바인딩할 콤보 박스에 비어있는 첫번째 줄을 추가할 지 여부를 지정합니다.</param>
		public void SetListItem(System.Windows.Forms.ComboBox ComboBox, string CodeHelperType, string MainCode, bool IsFirstRowEmpty)
		{
			try
			{
				setListItem(ComboBox, CodeHelperType, MainCode, "", "", "", IsFirstRowEmpty);
			}
			catch { throw; }
		}

		/// <param name="ComboBox">IXVIVEX COD 헬퍼를 입력할 대상 콤보 박스의 인스턴스(System.Windows.Forms.ComboBox 또는 IXVIVEX.Windows.Controls.ComboControl)입니다.</param>
		/// <param name="CodeHelperType">코드 형식(CR : Company, DP : Department, CM : Code Master, UD : User Defined 등)</param>
		/// <param name="MainCode">상위 코드 정보(No : Company, CR : Department, Grid Code Master Code, 등)</param>
		/// <param name="IsFirstRowEmpty">COD 헬퍼를 바인딩할 콤보 박스에 비어있는 첫번째 줄을 추가할 지 여부를 지정합니다.</param>
		public void SetListItem(Controls.ComboBox ComboBox, string CodeHelperType, string MainCode, bool IsFirstRowEmpty)
		{
			try
			{
				setListItem(ComboBox, CodeHelperType, MainCode, "", "", "", IsFirstRowEmpty);
			}
			catch { throw; }
		}

		/// <param name="ComboBox">IXVIVEX COD 헬퍼를 입력할 대상 콤보 박스의 인스턴스(System.Windows.Forms.ComboBox 또는 IXVIVEX.Windows.Controls.ComboControl)입니다.</param>
		/// <param name="CodeHelperType">코드 형식(CR : Company, DP : Department, CM : Code Master, UD : User Defined 등)</param>
		/// <param name="MainCode">상위 코드 정보(No : Company, CR : Department, Grid Code Master Code, 등)</param>
		/// <param name="Reserved1">기타 조건 1</param>
		/// <param name="Reserved2">기타 조건 2</param>
		/// <param name="Reserved3">기타 조건 3</param>
		/// <param name="IsFirstRowEmpty">COD 헬퍼를 바인딩할 콤보 박스에 비어있는 첫번째 줄을 추가할 지 여부를 지정합니다.</param>
		public void SetListItem(System.Windows.Forms.ComboBox ComboBox, string CodeHelperType, string MainCode, string Reserved1, string Reserved2, string Reserved3, bool IsFirstRowEmpty)
		{
			try
			{
				setListItem(ComboBox, CodeHelperType, MainCode, Reserved1, Reserved2, Reserved3, IsFirstRowEmpty);
			}
			catch { throw; }
		}

		/// <param name="ComboBox">IXVIVEX COD 헬퍼를 입력할 대상 콤보 박스의 인스턴스(System.Windows.Forms.ComboBox 또는 IXVIVEX.Windows.Controls.ComboControl)입니다.</param>
		/// <param name="CodeHelperType">코드 형식(CR : Company, DP : Department, CM : Code Master, UD : User Defined 등)</param>
		/// <param name="MainCode">상위 코드 정보(No : Company, CR : Department, Grid Code Master Code, 등)</param>
		/// <param name="Reserved1">기타 조건 1</param>
		/// <param name="Reserved2">기타 조건 2</param>
		/// <param name="Reserved3">기타 조건 3</param>
		/// <param name="IsFirstRowEmpty">COD 헬퍼를 바인딩할 콤보 박스에 비어있는 첫번째 줄을 추가할 지 여부를 지정합니다.</param>
		public void SetListItem(Controls.ComboBox ComboBox, string CodeHelperType, string MainCode, string Reserved1, string Reserved2, string Reserved3, bool IsFirstRowEmpty)
		{
			try
			{
				setListItem(ComboBox, CodeHelperType, MainCode, Reserved1, Reserved2, Reserved3, IsFirstRowEmpty);
			}
			catch { throw; }
		}

		/// <summary>
		/// 일반적인 System.Windows.Forms.ComboBox나 IXVIVEX.Windows.Controls.ComboControl를 대상으로 IXVIVEX COD 헬퍼 정보를 입력합니다.
		/// </summary>
		/// <param name="Connection">IXVIVEX COD 헬퍼 정보를 오픈할 연결 정보의 인스턴스입니다.</param>
		/// <param name="ComboBox">IXVIVEX COD 헬퍼를 입력할 대상 콤보 박스의 인스턴스(System.Windows.Forms.ComboBox 또는 IXVIVEX.Windows.Controls.ComboControl)입니다.</param>
		/// <param name="CodeHelperType">코드 형식(CR : Company, DP : Department, CM : Code Master, UD : User Defined 등)</param>
		/// <param name="MainCode">상위 코드 정보(No : Company, CR : Department, Grid Code Master Code, 등)</param>
		public void SetListItem(Connection Connection, System.Windows.Forms.ComboBox ComboBox, string CodeHelperType, string MainCode)
		{
			try
			{
				setListItem(Connection, ComboBox, CodeHelperType, MainCode, "", "", "", false);
			}
			catch { throw; }
		}

		/// <summary>
		/// 일반적인 System.Windows.Forms.ComboBox나 IXVIVEX.Windows.Controls.ComboControl를 대상으로 IXVIVEX COD 헬퍼 정보를 입력합니다.
		/// </summary>
		/// <param name="Connection">IXVIVEX COD 헬퍼 정보를 오픈할 연결 정보의 인스턴스입니다.</param>
		/// <param name="ComboBox">IXVIVEX COD 헬퍼를 입력할 대상 콤보 박스의 인스턴스(System.Windows.Forms.ComboBox 또는 IXVIVEX.Windows.Controls.ComboControl)입니다.</param>
		/// <param name="CodeHelperType">코드 형식(CR : Company, DP : Department, CM : Code Master, UD : User Defined 등)</param>
		/// <param name="MainCode">상위 코드 정보(No : Company, CR : Department, Grid Code Master Code, 등)</param>
		public void SetListItem(Connection Connection, Controls.ComboBox ComboBox, string CodeHelperType, string MainCode)
		{
			try
			{
				setListItem(Connection, ComboBox, CodeHelperType, MainCode, "", "", "", false);
			}
			catch { throw; }
		}

		/// <summary>
		/// 일반적인 System.Windows.Forms.ComboBox나 IXVIVEX.Windows.Controls.ComboControl를 대상으로 IXVIVEX COD 헬퍼 정보를 입력합니다.
		/// </summary>
		/// <param name="Connection">IXVIVEX COD 헬퍼 정보를 오픈할 연결 정보의 인스턴스입니다.</param>
		/// <param name="ComboBox">IXVIVEX COD 헬퍼를 입력할 대상 콤보 박스의 인스턴스(System.Windows.Forms.ComboBox 또는 IXVIVEX.Windows.Controls.ComboControl)입니다.</param>
		/// <param name="CodeHelperType">코드 형식(CR : Company, DP : Department, CM : Code Master, UD : User Defined 등)</param>
		/// <param name="MainCode">상위 코드 정보(No : Company, CR : Department, Grid Code Master Code, 등)</param>
		/// <param name="IsFirstRowEmpty">COD 헬퍼를 바인딩할 콤보 박스에 비어있는 첫번째 줄을 추가할 지 여부를 지정합니다.</param>
		public void SetListItem(Connection Connection, System.Windows.Forms.ComboBox ComboBox, string CodeHelperType, string MainCode, bool IsFirstRowEmpty)
		{
			try
			{
				setListItem(Connection, ComboBox, CodeHelperType, MainCode, "", "", "", IsFirstRowEmpty);
			}
			catch { throw; }
		}

		/// <summary>
		/// 일반적인 System.Windows.Forms.ComboBox나 IXVIVEX.Windows.Controls.ComboControl를 대상으로 IXVIVEX COD 헬퍼 정보를 입력합니다.
		/// </summary>
		/// <param name="Connection">IXVIVEX COD 헬퍼 정보를 오픈할 연결 정보의 인스턴스입니다.</param>
		/// <param name="ComboBox">IXVIVEX COD 헬퍼를 입력할 대상 콤보 박스의 인스턴스(System.Windows.Forms.ComboBox 또는 IXVIVEX.Windows.Controls.ComboControl)입니다.</param>
		/// <param name="CodeHelperType">코드 형식(CR : Company, DP : Department, CM : Code Master, UD : User Defined 등)</param>
		/// <param name="MainCode">상위 코드 정보(No : Company, CR : Department, Grid Code Master Code, 등)</param>
		/// <param name="IsFirstRowEmpty">COD 헬퍼를 바인딩할 콤보 박스에 비어있는 첫번째 줄을 추가할 지 여부를 지정합니다.</param>
		public void SetListItem(Connection Connection, Controls.ComboBox ComboBox, string CodeHelperType, string MainCode, bool IsFirstRowEmpty)
		{
			try
			{
				setListItem(Connection, ComboBox, CodeHelperType, MainCode, "", "", "", IsFirstRowEmpty);
			}
			catch { throw; }
		}

		/// <summary>
		/// 일반적인 System.Windows.Forms.ComboBox나 IXVIVEX.Windows.Controls.ComboControl를 대상으로 IXVIVEX COD 헬퍼 정보를 입력합니다.
		/// </summary>
		/// <param name="Connection">IXVIVEX COD 헬퍼 정보를 오픈할 연결 정보의 인스턴스입니다.</param>
		/// <param name="ComboBox">IXVIVEX COD 헬퍼를 입력할 대상 콤보 박스의 인스턴스(System.Windows.Forms.ComboBox 또는 IXVIVEX.Windows.Controls.ComboControl)입니다.</param>
		/// <param name="CodeHelperType">코드 형식(CR : Company, DP : Department, CM : Code Master, UD : User Defined 등)</param>
		/// <param name="MainCode">상위 코드 정보(No : Company, CR : Department, Grid Code Master Code, 등)</param>
		/// <param name="Reserved1">기타 조건 1</param>
		/// <param name="Reserved2">기타 조건 2</param>
		/// <param name="Reserved3">기타 조건 3</param>
		/// <param name="IsFirstRowEmpty">COD 헬퍼를 바인딩할 콤보 박스에 비어있는 첫번째 줄을 추가할 지 여부를 지정합니다.</param>
		public void SetListItem(Connection Connection, System.Windows.Forms.ComboBox ComboBox, string CodeHelperType, string MainCode, string Reserved1, string Reserved2, string Reserved3, bool IsFirstRowEmpty)
		{
			try
			{
				setListItem(Connection, ComboBox, CodeHelperType, MainCode, Reserved1, Reserved2, Reserved3, IsFirstRowEmpty);
			}
			catch { throw; }
		}

		/// <summary>
		/// 일반적인 System.Windows.Forms.ComboBox나 IXVIVEX.Windows.Controls.ComboControl를 대상으로 IXVIVEX COD 헬퍼 정보를 입력합니다.
		/// </summary>
		/// <param name="Connection">IXVIVEX COD 헬퍼 정보를 오픈할 연결 정보의 인스턴스입니다.</param>
		/// <param name="ComboBox">IXVIVEX COD 헬퍼를 입력할 대상 콤보 박스의 인스턴스(System.Windows.Forms.ComboBox 또는 IXVIVEX.Windows.Controls.ComboControl)입니다.</param>
		/// <param name="CodeHelperType">코드 형식(CR : Company, DP : Department, CM : Code Master, UD : User Defined 등)</param>
		/// <param name="MainCode">상위 코드 정보(No : Company, CR : Department, Grid Code Master Code, 등)</param>
		/// <param name="Reserved1">기타 조건 1</param>
		/// <param name="Reserved2">기타 조건 2</param>
		/// <param name="Reserved3">기타 조건 3</param>
		/// <param name="IsFirstRowEmpty">COD 헬퍼를 바인딩할 콤보 박스에 비어있는 첫번째 줄을 추가할 지 여부를 지정합니다.</param>
		public void SetListItem(Connection Connection, Controls.ComboBox ComboBox, string CodeHelperType, string MainCode, string Reserved1, string Reserved2, string Reserved3, bool IsFirstRowEmpty)
		{
			try
			{
				setListItem(Connection, ComboBox, CodeHelperType, MainCode, Reserved1, Reserved2, Reserved3, IsFirstRowEmpty);
			}
			catch { throw; }
		}

		#endregion

		#region SetListItem With DataTable

		/// <summary>
		/// 일반적인 System.Windows.Forms.ComboBox나 IXVIVEX.Windows.Controls.ComboControl를 대상으로 IXVIVEX COD 헬퍼 정보를 입력합니다.
		/// </summary>
		/// <param name="ComboBox">IXVIVEX COD 헬퍼를 입력할 대상 콤보 박스의 인스턴스(System.Windows.Forms.ComboBox 또는 IXVIVEX.Windows.Controls.ComboControl)입니다.</param>
		/// <param name="DataTable">IXVIVEX COD 헬퍼로 변환할 데이터테이블(DataTable)의 인스턴스입니다.</param>
		/// <param name="ValueMember">DataTable의 ValueMember를 지정합니다.</param>
		/// <param name="DisplayMember">DataTable의 DisplayMember를 지정합니다.</param>
		public void SetListItem(System.Windows.Forms.ComboBox ComboBox, DataTable DataTable, string ValueMember, string DisplayMember)
		{
			try
			{
				setListItem(ComboBox, DataTable, ValueMember, DisplayMember, false);
			}
			catch { throw; }
		}

		/// <param name="ComboBox">IXVIVEX COD 헬퍼를 입력할 대상 콤보 박스의 인스턴스(System.Windows.Forms.ComboBox 또는 IXVIVEX.Windows.Controls.ComboControl)입니다.</param>
		/// <param name="DataTable">IXVIVEX COD 헬퍼로 변환할 데이터테이블(DataTable)의 인스턴스입니다.</param>
		/// <param name="ValueMember">DataTable의 ValueMember를 지정합니다.</param>
		/// <param name="DisplayMember">DataTable의 DisplayMember를 지정합니다.</param>
		public void SetListItem(Controls.ComboBox ComboBox, DataTable DataTable, string ValueMember, string DisplayMember)
		{
			try
			{
				setListItem(ComboBox, DataTable, ValueMember, DisplayMember, false);
			}
			catch { throw; }
		}

		/// <param name="ComboBox">IXVIVEX COD 헬퍼를 입력할 대상 콤보 박스의 인스턴스(System.Windows.Forms.ComboBox 또는 IXVIVEX.Windows.Controls.ComboControl)입니다.</param>
		/// <param name="DataTable">IXVIVEX COD 헬퍼로 변환할 데이터테이블(DataTable)의 인스턴스입니다.</param>
		/// <param name="ValueMember">DataTable의 ValueMember를 지정합니다.</param>
		/// <param name="DisplayMember">DataTable의 DisplayMember를 지정합니다.</param>
		/// <param name="IsFirstRowEmpty">COD 헬퍼를 바인딩할 콤보 박스에 비어있는 첫번째 줄을 추가할 지 여부를 지정합니다.</param>
		public void SetListItem(System.Windows.Forms.ComboBox ComboBox, DataTable DataTable, string ValueMember, string DisplayMember, bool IsFirstRowEmpty)
		{
			try
			{
				setListItem(ComboBox, DataTable, ValueMember, DisplayMember, IsFirstRowEmpty);
			}
			catch { throw; }
		}

		/// <param name="ComboBox">IXVIVEX COD 헬퍼를 입력할 대상 콤보 박스의 인스턴스(System.Windows.Forms.ComboBox 또는 IXVIVEX.Windows.Controls.ComboControl)입니다.</param>
		/// <param name="DataTable">IXVIVEX COD 헬퍼로 변환할 데이터테이블(DataTable)의 인스턴스입니다.</param>
		/// <param name="ValueMember">DataTable의 ValueMember를 지정합니다.</param>
		/// <param name="DisplayMember">DataTable의 DisplayMember를 지정합니다.</param>
		/// <param name="IsFirstRowEmpty">COD 헬퍼를 바인딩할 콤보 박스에 비어있는 첫번째 줄을 추가할 지 여부를 지정합니다.</param>
		public void SetListItem(Controls.ComboBox ComboBox, DataTable DataTable, string ValueMember, string DisplayMember, bool IsFirstRowEmpty)
		{
			try
			{
				setListItem(ComboBox, DataTable, ValueMember, DisplayMember, IsFirstRowEmpty);
			}
			catch { throw; }
		}

		/// <summary>
		/// 일반적인 System.Windows.Forms.ComboBox나 IXVIVEX.Windows.Controls.ComboControl를 대상으로 IXVIVEX COD 헬퍼 정보를 입력합니다.
		/// </summary>
		/// <param name="Connection">IXVIVEX COD 헬퍼 정보를 오픈할 연결 정보의 인스턴스입니다.</param>
		/// <param name="ComboBox">IXVIVEX COD 헬퍼를 입력할 대상 콤보 박스의 인스턴스(System.Windows.Forms.ComboBox 또는 IXVIVEX.Windows.Controls.ComboControl)입니다.</param>
		/// <param name="DataTable">IXVIVEX COD 헬퍼로 변환할 데이터테이블(DataTable)의 인스턴스입니다.</param>
		/// <param name="ValueMember">DataTable의 ValueMember를 지정합니다.</param>
		/// <param name="DisplayMember">DataTable의 DisplayMember를 지정합니다.</param>
		public void SetListItem(Connection Connection, System.Windows.Forms.ComboBox ComboBox, DataTable DataTable, string ValueMember, string DisplayMember)
		{
			try
			{
				setListItem(Connection, ComboBox, DataTable, ValueMember, DisplayMember, false);
			}
			catch { throw; }
		}

		/// <summary>
		/// 일반적인 System.Windows.Forms.ComboBox나 IXVIVEX.Windows.Controls.ComboControl를 대상으로 IXVIVEX COD 헬퍼 정보를 입력합니다.
		/// </summary>
		/// <param name="Connection">IXVIVEX COD 헬퍼 정보를 오픈할 연결 정보의 인스턴스입니다.</param>
		/// <param name="ComboBox">IXVIVEX COD 헬퍼를 입력할 대상 콤보 박스의 인스턴스(System.Windows.Forms.ComboBox 또는 IXVIVEX.Windows.Controls.ComboControl)입니다.</param>
		/// <param name="DataTable">IXVIVEX COD 헬퍼로 변환할 데이터테이블(DataTable)의 인스턴스입니다.</param>
		/// <param name="ValueMember">DataTable의 ValueMember를 지정합니다.</param>
		/// <param name="DisplayMember">DataTable의 DisplayMember를 지정합니다.</param>
		public void SetListItem(Connection Connection, Controls.ComboBox ComboBox, DataTable DataTable, string ValueMember, string DisplayMember)
		{
			try
			{
				setListItem(Connection, ComboBox, DataTable, ValueMember, DisplayMember, false);
			}
			catch { throw; }
		}

		/// <summary>
		/// 일반적인 System.Windows.Forms.ComboBox나 IXVIVEX.Windows.Controls.ComboControl를 대상으로 IXVIVEX COD 헬퍼 정보를 입력합니다.
		/// </summary>
		/// <param name="Connection">IXVIVEX COD 헬퍼 정보를 오픈할 연결 정보의 인스턴스입니다.</param>
		/// <param name="ComboBox">IXVIVEX COD 헬퍼를 입력할 대상 콤보 박스의 인스턴스(System.Windows.Forms.ComboBox 또는 IXVIVEX.Windows.Controls.ComboControl)입니다.</param>
		/// <param name="DataTable">IXVIVEX COD 헬퍼로 변환할 데이터테이블(DataTable)의 인스턴스입니다.</param>
		/// <param name="ValueMember">DataTable의 ValueMember를 지정합니다.</param>
		/// <param name="DisplayMember">DataTable의 DisplayMember를 지정합니다.</param>
		/// <param name="IsFirstRowEmpty">COD 헬퍼를 바인딩할 콤보 박스에 비어있는 첫번째 줄을 추가할 지 여부를 지정합니다.</param>
		public void SetListItem(Connection Connection, System.Windows.Forms.ComboBox ComboBox, DataTable DataTable, string ValueMember, string DisplayMember, bool IsFirstRowEmpty)
		{
			try
			{
				setListItem(Connection, ComboBox, DataTable, ValueMember, DisplayMember, IsFirstRowEmpty);
			}
			catch { throw; }
		}

		/// <summary>
		/// 일반적인 System.Windows.Forms.ComboBox나 IXVIVEX.Windows.Controls.ComboControl를 대상으로 IXVIVEX COD 헬퍼 정보를 입력합니다.
		/// </summary>
		/// <param name="Connection">IXVIVEX COD 헬퍼 정보를 오픈할 연결 정보의 인스턴스입니다.</param>
		/// <param name="ComboBox">IXVIVEX COD 헬퍼를 입력할 대상 콤보 박스의 인스턴스(System.Windows.Forms.ComboBox 또는 IXVIVEX.Windows.Controls.ComboControl)입니다.</param>
		/// <param name="DataTable">IXVIVEX COD 헬퍼로 변환할 데이터테이블(DataTable)의 인스턴스입니다.</param>
		/// <param name="ValueMember">DataTable의 ValueMember를 지정합니다.</param>
		/// <param name="DisplayMember">DataTable의 DisplayMember를 지정합니다.</param>
		/// <param name="IsFirstRowEmpty">COD 헬퍼를 바인딩할 콤보 박스에 비어있는 첫번째 줄을 추가할 지 여부를 지정합니다.</param>
		public void SetListItem(Connection Connection, Controls.ComboBox ComboBox, DataTable DataTable, string ValueMember, string DisplayMember, bool IsFirstRowEmpty)
		{
			try
			{
				setListItem(Connection, ComboBox, DataTable, ValueMember, DisplayMember, IsFirstRowEmpty);
			}
			catch { throw; }
		}

		/// <summary>
		/// Binds a caller-built table. ValueMember and DisplayMember must name columns of that
		/// table.
		/// </summary>
		private void setListItem(object ListContainer, DataTable DataTable, string ValueMember, string DisplayMember, bool IsFirstRowEmpty)
		{
			try
			{
				// Only System.Windows.Forms.ComboBox, the IXVIVEX ComboBox and their subclasses are
				// bound. Any other object is ignored without an error, so a wrong argument leaves
				// the list unbound instead of throwing.
				if (ListContainer.GetType().IsSubclassOf(typeof(System.Windows.Forms.ComboBox)) == true || ListContainer.GetType().IsSubclassOf(typeof(IXVIVEX.Windows.Controls.ComboBox)) == true
					|| ListContainer.GetType() == typeof(System.Windows.Forms.ComboBox) || ListContainer.GetType() == typeof(IXVIVEX.Windows.Controls.ComboBox))
				{
					System.Windows.Forms.ComboBox _combo = (System.Windows.Forms.ComboBox)ListContainer;

					_combo.ValueMember = ValueMember;
					_combo.DisplayMember = DisplayMember;

					// The blank row is inserted into the caller's own DataTable, so the table
					// keeps it afterwards and each call with IsFirstRowEmpty adds one more. Its
					// fields hold DBNull unless a column defines a default value, so selecting it
					// gives a SelectedValue of DBNull.Value. A column with AllowDBNull false and
					// no default makes this insert throw.
					if (IsFirstRowEmpty == true)
					{
						DataRow _dr = DataTable.NewRow();
						DataTable.Rows.InsertAt(_dr, 0);
					}

					_combo.DataSource = DataTable;
				}
			}
			catch { throw; }
		}

		private void setListItem(Connection Connection, object ListContainer, DataTable DataTable, string ValueMember, string DisplayMember, bool IsFirstRowEmpty)
		{
			try
			{
				if (ListContainer.GetType().IsSubclassOf(typeof(System.Windows.Forms.ComboBox)) == true || ListContainer.GetType().IsSubclassOf(typeof(IXVIVEX.Windows.Controls.ComboBox)) == true
					|| ListContainer.GetType() == typeof(System.Windows.Forms.ComboBox) || ListContainer.GetType() == typeof(IXVIVEX.Windows.Controls.ComboBox))
				{
					System.Windows.Forms.ComboBox _combo = (System.Windows.Forms.ComboBox)ListContainer;

					_combo.ValueMember = ValueMember;
					_combo.DisplayMember = DisplayMember;

					if (IsFirstRowEmpty == true)
					{
						DataRow _dr = DataTable.NewRow();
						DataTable.Rows.InsertAt(_dr, 0);
					}

					_combo.DataSource = DataTable;
				}
			}
			catch { throw; }
		}

		private void setListItem(object ListContainer, string CodeHelperType, string MainCode, string Reserved1, string Reserved2, string Reserved3, bool IsFirstRowEmpty)
		{
			try
			{
				DacLibrary _objDac = InitializeDacLibrary();
				DataTable _objDt = new DataTable();

				// The branch follows the DataBaseType of the cached default instance, and
				// GetDataTable below resolves that same instance again.
				switch (_objDac.DataBaseType)
				{
					case DataBaseType.SqlServer :
						// Parameters are positional, in this order: code helper type, main code,
						// an empty query string, then the three reserved values. The procedure's
						// parameter order must match. MSSQL and MSSQL2005 send the same list.
						_objDt = GetDataTable("CHP_AJAX_CODEHELPER", new object[] { CodeHelperType, MainCode, "", Reserved1, Reserved2, Reserved3 });
						break;

					case DataBaseType.MSSQL2005:
						_objDt = GetDataTable("CHP_AJAX_CODEHELPER", new object[] { CodeHelperType, MainCode, "", Reserved1, Reserved2, Reserved3 });
						break;

					// Oracle uses named inputs instead of positions and reads the rows from the
					// output parameter O_CODEHELPER of the packaged procedure.
					case DataBaseType.Oracle:
						Dictionary<object, object> _inputParams = new Dictionary<object, object>();

						_inputParams.Add("I_CODEHELPERTYPE", CodeHelperType);
						_inputParams.Add("I_MAIN_CODE", MainCode);
						_inputParams.Add("I_QUERY", "");
						_inputParams.Add("I_RESERVED1", Reserved1);
						_inputParams.Add("I_RESERVED2", Reserved2);
						_inputParams.Add("I_RESERVED3", Reserved3);

						_objDt = GetDataTable("PKG_IXVIVEX.CHP_AJAX_CODEHELPER", _inputParams, new string[] { "O_CODEHELPER" });
						break;

					// Every other DataBaseType gets no code list. The localized
					// Not_supported_database_type message is thrown before the combo box is
					// touched.
					default:
						throw new System.ArgumentException(LanguageManager.GetString("Not_supported_database_type"));
				}


				// Same type filter as in the DataTable overloads. Here the query has already run,
				// so an unsupported container costs a database round trip and binds nothing.
				if (ListContainer.GetType().IsSubclassOf(typeof(System.Windows.Forms.ComboBox)) == true || ListContainer.GetType().IsSubclassOf(typeof(IXVIVEX.Windows.Controls.ComboBox)) == true
					|| ListContainer.GetType() == typeof(System.Windows.Forms.ComboBox) || ListContainer.GetType() == typeof(IXVIVEX.Windows.Controls.ComboBox))
				{
					System.Windows.Forms.ComboBox _combo = (System.Windows.Forms.ComboBox)ListContainer;

					// Whatever the database, the result must carry TOTAL_CODE and CODE_NAME
					// columns.
					_combo.ValueMember = "TOTAL_CODE";
					_combo.DisplayMember = "CODE_NAME";

					if (IsFirstRowEmpty == true)
					{
						// The blank row goes into the freshly loaded table, so it appears exactly
						// once per call and nothing outside this method is changed.
						DataRow _dr = _objDt.NewRow();
						_objDt.Rows.InsertAt(_dr, 0);
					}

					_combo.DataSource = _objDt;
				}
			}
			catch { throw; }
		}

		/// <summary>
		/// Same steps as the overload above, but everything resolves through the given Connection,
		/// including the choice of procedure by database type.
		/// </summary>
		private void setListItem(Connection Connection, object ListContainer, string CodeHelperType, string MainCode, string Reserved1, string Reserved2, string Reserved3, bool IsFirstRowEmpty)
		{
			try
			{
				DacLibrary _objDac = InitializeDacLibrary(Connection);
				DataTable _objDt = new DataTable();

				switch (_objDac.DataBaseType)
				{
					case DataBaseType.SqlServer:
						_objDt = GetDataTable(Connection, "CHP_AJAX_CODEHELPER", new object[] { CodeHelperType, MainCode, "", Reserved1, Reserved2, Reserved3 });
						break;

					case DataBaseType.MSSQL2005:
						_objDt = GetDataTable(Connection, "CHP_AJAX_CODEHELPER", new object[] { CodeHelperType, MainCode, "", Reserved1, Reserved2, Reserved3 });
						break;

					case DataBaseType.Oracle:
						Dictionary<object, object> _inputParams = new Dictionary<object, object>();

						_inputParams.Add("I_CODEHELPERTYPE", CodeHelperType);
						_inputParams.Add("I_MAIN_CODE", MainCode);
						_inputParams.Add("I_QUERY", "");
						_inputParams.Add("I_RESERVED1", Reserved1);
						_inputParams.Add("I_RESERVED2", Reserved2);
						_inputParams.Add("I_RESERVED3", Reserved3);

						_objDt = GetDataTable(Connection, "PKG_IXVIVEX.CHP_AJAX_CODEHELPER", _inputParams, new string[] { "O_CODEHELPER" });
						break;

					default:
						throw new System.ArgumentException(LanguageManager.GetString("Not_supported_database_type"));
				}


				if (ListContainer.GetType().IsSubclassOf(typeof(System.Windows.Forms.ComboBox)) == true || ListContainer.GetType().IsSubclassOf(typeof(IXVIVEX.Windows.Controls.ComboBox)) == true
					|| ListContainer.GetType() == typeof(System.Windows.Forms.ComboBox) || ListContainer.GetType() == typeof(IXVIVEX.Windows.Controls.ComboBox))
				{
					System.Windows.Forms.ComboBox _combo = (System.Windows.Forms.ComboBox)ListContainer;

					_combo.ValueMember = "TOTAL_CODE";
					_combo.DisplayMember = "CODE_NAME";

					if (IsFirstRowEmpty == true)
					{
						DataRow _dr = _objDt.NewRow();
						_objDt.Rows.InsertAt(_dr, 0);
					}

					_combo.DataSource = _objDt;
				}
			}
			catch { throw; }
		}

		#endregion

		#region DataTable

        /// <summary>
        /// 데이터 집합에서 필터링된 답안을 데이터 테이블에 병합합니다.
        /// </summary>
        /// <param name="DataTable">변경할 DataTable 개체의 인스턴스입니다.</param>
        /// <param name="Filter">필터할 조건을 Column 과 Value 부분으로 나눈 후에 콜론(;) 단위로 분리합니다. Value부분에 Column명이 조건식으로 들어 갈 경우에는 브라켓(['])을 사용하여 분리한 후 처리합니다.(ex: column=value;column['=value']','value['value']'; column in (value1, value2, value3); column in ('value1','value2','value3')' )</param>
		/// <returns>지정된 기준에 의해 필터링된 DataTable 개체를 반환합니다.</returns>
		public DataTable FilterTable(DataTable DataTable, string Filter)
		{
			// With no limit given, -1 is passed on as MaxRowCount; the Connection overload below
			// does the same.
			return InitializeDacLibrary().FilterTable(DataTable, Filter, -1);
		}

        /// <summary>
        /// 데이터 집합에서 필터링된 답안을 데이터 테이블에 병합합니다.
        /// </summary>
        /// <param name="Connection">현재 컨트롤의 초기 생성시 지정한 연결 인스턴스와 다른 값을 사용해야 할 경우 사용합니다.</param>
        /// <param name="DataTable">변경할 DataTable 개체의 인스턴스입니다.</param>
        /// <param name="Filter">필터할 조건을 Column 과 Value 부분으로 나눈 후에 콜론(;) 단위로 분리합니다. Value부분에 Column명이 조건식으로 들어 갈 경우에는 브라켓(['])을 사용하여 분리한 후 처리합니다.(ex: column=value;column['=value']','value['value']'; column in (value1, value2, value3); column in ('value1','value2','value3')' )</param>
		/// <returns>지정된 기준에 의해 필터링된 DataTable 개체를 반환합니다.</returns>
		public DataTable FilterTable(Connection Connection, DataTable DataTable, string Filter)
		{
			return InitializeDacLibrary(Connection).FilterTable(DataTable, Filter, -1);
		}

        /// <summary>
        /// 데이터 집합에서 필터링된 답안을 데이터 테이블에 병합합니다.
        /// </summary>
        /// <param name="DataTable">변경할 DataTable 개체의 인스턴스입니다.</param>
        /// <param name="Filter">필터할 조건을 Column 과 Value 부분으로 나눈 후에 콜론(;) 단위로 분리합니다. Value부분에 Column명이 조건식으로 들어 갈 경우에는 브라켓(['])을 사용하여 분리한 후 처리합니다.(ex: column=value;column['=value']','value['value']'; column in (value1, value2, value3); column in ('value1','value2','value3')' )</param>
        /// <param name="MaxRowCount">필터링된 데이터가 너무 많을경우 주어진 값까지만 잘라서 반환합니다. (이 값이 주어지지 않으면 상위 100행만 잘라서 반환합니다.)</param>
		/// <returns>지정된 기준에 의해 필터링된 DataTable 개체를 반환합니다.</returns>
		public DataTable FilterTable(DataTable DataTable, string Filter, int MaxRowCount)
		{
			return InitializeDacLibrary().FilterTable(DataTable, Filter, MaxRowCount);
		}

        /// <summary>
        /// 데이터 집합에서 필터링된 답안을 데이터 테이블에 병합합니다.
        /// </summary>
        /// <param name="Connection">현재 컨트롤의 초기 생성시 지정한 연결 인스턴스와 다른 값을 사용해야 할 경우 사용합니다.</param>
        /// <param name="DataTable">변경할 DataTable 개체의 인스턴스입니다.</param>
        /// <param name="Filter">필터할 조건을 Column 과 Value 부분으로 나눈 후에 콜론(;) 단위로 분리합니다. Value부분에 Column명이 조건식으로 들어 갈 경우에는 브라켓(['])을 사용하여 분리한 후 처리합니다.(ex: column=value;column['=value']','value['value']'; column in (value1, value2, value3); column in ('value1','value2','value3')' )</param>
        /// <param name="MaxRowCount">필터링된 데이터가 너무 많을경우 주어진 값까지만 잘라서 반환합니다. (이 값이 주어지지 않으면 상위 100행만 잘라서 반환합니다.)</param>
		/// <returns>지정된 기준에 의해 필터링된 DataTable 개체를 반환합니다.</returns>
		public DataTable FilterTable(Connection Connection, DataTable DataTable, string Filter, int MaxRowCount)
		{
			return InitializeDacLibrary(Connection).FilterTable(DataTable, Filter, MaxRowCount);
		}

		#endregion

		#region ConvertExcelToDataTable

		/// <summary>
		/// Excel 파일을 DataTable로 변환합니다.
		/// </summary>
		/// <param name="ExcelFilePhysicalPath">Excel 파일의 물리적 경로를 지정합니다.</param>
		/// <returns>Excel 파일을 DataTable로 변환한 결과값을 반환합니다.</returns>
		public DataTable ConvertExcelToDataTable(string ExcelFilePhysicalPath)
		{
			// Even this file conversion goes through InitializeDacLibrary. It creates the cache on
			// first use and, on later calls, reads the default connection from WinConfiguration.
			return InitializeDacLibrary().ConvertExcelToDataTable(ExcelFilePhysicalPath);
		}

		/// <summary>
		/// Excel 파일을 DataTable로 변환합니다.
		/// </summary>
		/// <param name="ExcelFilePhysicalPath">Excel 파일의 물리적 경로를 지정합니다.</param>
		/// <param name="SheetIndex">Excel Sheet의 인덱스를 지정합니다.</param>
		/// <returns>Excel 파일을 DataTable로 변환한 결과값을 반환합니다.</returns>
		public DataTable ConvertExcelToDataTable(string ExcelFilePhysicalPath, int SheetIndex)
		{
			return InitializeDacLibrary().ConvertExcelToDataTable(ExcelFilePhysicalPath, SheetIndex);
		}

		/// <summary>
		/// Excel 파일을 DataTable로 변환합니다.
		/// </summary>
		/// <param name="ExcelFilePhysicalPath">Excel 파일의 물리적 경로를 지정합니다.</param>
		/// <param name="SheetIndex">Excel Sheet의 인덱스를 지정합니다.</param>
		/// <param name="IsFirstRowColumnHeader">첫번째 행이 Column Header 여부를 지정합니다.</param>
		/// <returns>Excel 파일을 DataTable로 변환한 결과값을 반환합니다.</returns>
		public DataTable ConvertExcelToDataTable(string ExcelFilePhysicalPath, int SheetIndex, bool IsFirstRowColumnHeader)
		{
			return InitializeDacLibrary().ConvertExcelToDataTable(ExcelFilePhysicalPath, SheetIndex, IsFirstRowColumnHeader);
		}

		/// <summary>
		/// Excel 파일을 DataTable로 변환합니다.
		/// </summary>
		/// <param name="ExcelFilePhysicalPath">Excel 파일의 물리적 경로를 지정합니다.</param>
		/// <param name="SheetIndex">Excel Sheet의 인덱스를 지정합니다.</param>
		/// <param name="IsFirstRowColumnHeader">첫번째 행이 Column Header 여부를 지정합니다.</param>
		/// <param name="IgnoreDataExpression">필드의 형식을 무시하고 getType() 형식을 들여옵니다.</param>
		/// <returns>Excel 파일을 DataTable로 변환한 결과값을 반환합니다.</returns>
		public DataTable ConvertExcelToDataTable(string ExcelFilePhysicalPath, int SheetIndex, bool IsFirstRowColumnHeader, bool IgnoreDataExpression)
		{
			return InitializeDacLibrary().ConvertExcelToDataTable(ExcelFilePhysicalPath, SheetIndex, IsFirstRowColumnHeader, IgnoreDataExpression);
		}

		#endregion

		#region ConvertExcelToDataSet

		/// <summary>
		/// Excel 파일을 DataSet로 변환합니다.
		/// </summary>
		/// <param name="ExcelFilePhysicalPath">Excel 파일의 물리적 경로를 지정합니다.</param>
		/// <returns>Excel 파일을 DataSet로 변환한 결과값을 반환합니다.</returns>
		public DataSet ConvertExcelToDataSet(string ExcelFilePhysicalPath)
		{
			return InitializeDacLibrary().ConvertExcelToDataSet(ExcelFilePhysicalPath);
		}

		/// <summary>
		/// Excel 파일을 DataSet로 변환합니다.
		/// </summary>
		/// <param name="ExcelFilePhysicalPath">Excel 파일의 물리적 경로를 지정합니다.</param>
		/// <param name="SheetIndex">Excel Sheet의 인덱스를 지정합니다.</param>
		/// <returns>Excel 파일을 DataSet로 변환한 결과값을 반환합니다.</returns>
		public DataSet ConvertExcelToDataSet(string ExcelFilePhysicalPath, int SheetIndex)
		{
			return InitializeDacLibrary().ConvertExcelToDataSet(ExcelFilePhysicalPath, SheetIndex);
		}

		/// <summary>
		/// Excel 파일을 DataSet로 변환합니다.
		/// </summary>
		/// <param name="ExcelFilePhysicalPath">Excel 파일의 물리적 경로를 지정합니다.</param>
		/// <param name="SheetIndex">Excel Sheet의 인덱스를 지정합니다.</param>
		/// <param name="IsFirstRowColumnHeader">첫번째 행이 Column Header 여부를 지정합니다.</param>
		/// <returns>Excel 파일을 DataSet로 변환한 결과값을 반환합니다.</returns>
		public DataSet ConvertExcelToDataSet(string ExcelFilePhysicalPath, int SheetIndex, bool IsFirstRowColumnHeader)
		{
			return InitializeDacLibrary().ConvertExcelToDataSet(ExcelFilePhysicalPath, SheetIndex, IsFirstRowColumnHeader);
		}

		/// <summary>
		/// Excel 파일을 DataSet로 변환합니다.
		/// </summary>
		/// <param name="ExcelFilePhysicalPath">Excel 파일의 물리적 경로를 지정합니다.</param>
		/// <param name="SheetIndex">Excel Sheet의 인덱스를 지정합니다.</param>
		/// <param name="IsFirstRowColumnHeader">첫번째 행이 Column Header 여부를 지정합니다.</param>
		/// <param name="IgnoreDataExpression">필드의 형식을 무시하고 getType() 형식을 들여옵니다.</param>
		/// <returns>Excel 파일을 DataSet로 변환한 결과값을 반환합니다.</returns>
		public DataSet ConvertExcelToDataSet(string ExcelFilePhysicalPath, int SheetIndex, bool IsFirstRowColumnHeader, bool IgnoreDataExpression)
		{
			return InitializeDacLibrary().ConvertExcelToDataSet(ExcelFilePhysicalPath, SheetIndex, IsFirstRowColumnHeader, IgnoreDataExpression);
		}

		#endregion

		#endregion

		#region 기타 메서드

		#region 특정 쿠키 가져오기

		/// <summary>
		/// 지정된 이름의 쿠키값을 가져옵니다.
		/// </summary>
		/// <param name="CookieName">쿠키의 이름</param>
		/// <returns>쿠키의 값</returns>
		public string GetCookie(string CookieName)
		{
			string _retVal = string.Empty;

			try
			{
				_retVal = IXVIVEX.Common.UserInfo.GetCookieFromWindows(CookieName);
			}
			catch { throw; }

			return _retVal;
		}

		/// <summary>
		/// 지정된 이름의 쿠키값을 가져옵니다.
		/// </summary>
		/// <param name="ApplicationName">Application명</param>
		/// <param name="TripleDESKey">TripleDES암호화 키</param>
		/// <param name="CookieName">쿠키의 이름</param>
		/// <returns>쿠키의 값</returns>
		public string GetCookie(string ApplicationName, string TripleDESKey, string CookieName)
		{
			string _retVal = string.Empty;

			try
			{
				_retVal = IXVIVEX.Common.UserInfo.GetCookieFromWindows(ApplicationName, TripleDESKey, CookieName);
			}
			catch { throw; }

			return _retVal;
		}

		#endregion

		#region 특정 쿠키 세팅하기

		/// <summary>
		/// 지정된 이름과 값으로 쿠키를 세팅합니다.
		/// </summary>
		/// <param name="CookieName">쿠키의 이름</param>
		/// <param name="CookieValue">쿠키의 값</param>
		public void SetCookie(string CookieName, object CookieValue)
		{
			try
			{
				IXVIVEX.Common.UserInfo.SetCookieToWindows(CookieName, CookieValue);
			}
			catch { throw; }
		}

		#endregion

		#region 언어 가져오기

		/// <summary>
		/// 언어 정보를 가져옵니다.
		/// </summary>
		/// <param name="LanguageName">언어명</param>
		/// <returns>지정된 문자를 처리 후 해당 언어에 맞는 문자열을 반환합니다.</returns>
		public string GetLanguage(string LanguageName)
		{
			return LanguageManager.GetString(LanguageName);
		}

		/// <summary>
		/// 현재 언어 정보를 가져옵니다.
		/// </summary>
		[Browsable(false)]
		public string GetCurrentCultureName
		{
			get
			{
				// In the designer this returns an empty string without calling LanguageManager.
				if (this.DesignMode == true)
					return "";

				return LanguageManager.GetCurrentCultureName;
			}
		}

		#endregion

		#region 파일 타입

		/// <summary>
		/// 파일의 구조를 분석하여 파일의 종류를 판별합니다.
		/// </summary>
		/// <param name="PhysicalFilePath">파일의 물리적 경로를 지정합니다.</param>
		/// <exception cref="System.IO.FileNotFoundException">지정된 파일을 찾을 수 없습니다.</exception>
		/// <returns>파일의 구조를 분석하여 파일의 종류를 반환합니다.</returns>
		public IXVIVEX.Common.FileType GetFileType(string PhysicalFilePath)
		{
			try
			{
				return MagicNumber.GetFileType(PhysicalFilePath);
			}
			catch { throw; }
		}

		#endregion

		#region 암호화

		#region 어플리케이션마다 다른 키를 자동으로 생성하여 사용하는 DES 암호화

		/// <summary>
		/// 어플리케이션별로 공용키를 이용하여 문자열을 암호화합니다.
		/// </summary>
		/// <param name="Value">암호화할 문자열을 지정합니다.</param>
		/// <returns>지정된 문자열을 암호화한 결과 값을 반환합니다.</returns>
		public string GetEncryptDES(string Value)
		{
			return IXVIVEX.Common.Encryption.DES.GetEncryptDES(Value);
		}

		/// <summary>
		/// 어플리케이션별로 공용키를 이용하여 문자열을 암호화합니다.
		/// </summary>
		/// <param name="Value">암호화할 문자열을 지정합니다.</param>
		/// <param name="DESKey">DES 암호화 키를 지정합니다.</param>
		/// <returns>지정된 문자열을 암호화한 결과 값을 반환합니다.</returns>
		public string GetEncryptDES(string Value, string DESKey)
		{
			return IXVIVEX.Common.Encryption.DES.GetEncryptDES(Value, DESKey);
		}

		#endregion

		#region 어플리케이션마다 다른 키를 자동으로 생성하여 사용하는 TripleDES 암호화

		/// <summary>
		/// 어플리케이션별로 공용키를 이용하여 문자열을 암호화합니다.
		/// </summary>
		/// <param name="Value">암호화할 문자열을 지정합니다.</param>
		/// <returns>지정된 문자열을 암호화한 결과 값을 반환합니다.</returns>
		public string GetEncryptTripleDES(string Value)
		{
			return IXVIVEX.Common.Encryption.DES.GetEncryptTripleDES(Value);
		}

		/// <summary>
		/// 어플리케이션별로 공용키를 이용하여 문자열을 암호화합니다.
		/// </summary>
		/// <param name="Value">암호화할 문자열을 지정합니다.</param>
		/// <param name="TripleDESKey">TripleDES 암호화 키를 지정합니다.</param>
		/// <returns>지정된 문자열을 암호화한 결과 값을 반환합니다.</returns>
		public string GetEncryptTripleDES(string Value, string TripleDESKey)
		{
			return IXVIVEX.Common.Encryption.DES.GetEncryptTripleDES(Value, TripleDESKey);
		}

		#endregion

		#region 어플리케이션 지정 DES 복호화

		/// <summary>
		/// 어플리케이션별로 지정된 Key를 이용하여 문자열을 복호화합니다.
		/// </summary>
		/// <param name="Value">복호화할 문자열을 지정합니다.</param>
		/// <returns>지정된 문자열을 복호화한 결과 값을 반환합니다.</returns>
		public string GetDecryptDES(string Value)
		{
			return IXVIVEX.Common.Encryption.DES.GetDecryptDES(Value);
		}

		/// <summary>
		/// 어플리케이션별로 지정된 Key를 이용하여 문자열을 복호화합니다.
		/// </summary>
		/// <param name="Value">복호화할 문자열을 지정합니다.</param>
		/// <param name="DESKey">DES 암호화 키를 지정합니다.</param>
		/// <returns>지정된 문자열을 복호화한 결과 값을 반환합니다.</returns>
		public string GetDecryptDES(string Value, string DESKey)
		{
			return IXVIVEX.Common.Encryption.DES.GetDecryptDES(Value, DESKey);
		}

		#endregion

		#region 어플리케이션 지정 TripleDES 복호화

		/// <summary>
		/// 어플리케이션별로 지정된 Key를 이용하여 문자열을 복호화합니다.
		/// </summary>
		/// <param name="Value">복호화할 문자열을 지정합니다.</param>
		/// <returns>지정된 문자열을 복호화한 결과 값을 반환합니다.</returns>
		public string GetDecryptTripleDES(string Value)
		{
			return IXVIVEX.Common.Encryption.DES.GetDecryptTripleDES(Value);
		}

		/// <summary>
		/// 어플리케이션별로 지정된 Key를 이용하여 문자열을 복호화합니다.
		/// </summary>
		/// <param name="Value">복호화할 문자열을 지정합니다.</param>
		/// <param name="TripleDESKey">TripleDES 암호화 키를 지정합니다.</param>
		/// <returns>지정된 문자열을 복호화한 결과 값을 반환합니다.</returns>
		public string GetDecryptTripleDES(string Value, string TripleDESKey)
		{
			return IXVIVEX.Common.Encryption.DES.GetDecryptTripleDES(Value, TripleDESKey);
		}

        #endregion

        #region RSA 암호화

        /// <summary>
        /// RSAPublicKey 키값을 리턴합니다.
        /// </summary>
        [Browsable(false)]
        public string RSAPublicKey
        {
            get;
            private set;
        }

        /// <summary>
        /// RSAPrivateKey 키값을 리턴합니다.
        /// </summary>
        [Browsable(false)]
        public string RSAPrivateKey
        {
            get;
            private set;
        }

        /// <summary>
		/// RSA 공개키/은닉키를 생성합니다. RSAPublicKey는 공개키, RSAPrivateKey는 은닉키를 가져옵니다.
		/// </summary>
		public void CreateRSAKeys()
        {
            try
            {
                // Replaces the shared rsa field with a new instance. The two key properties are
                // assigned only after CreateKeys returns, so if it throws, the previous
                // RSAPublicKey and RSAPrivateKey stay.
                rsa = new IXVIVEX.Common.Encryption.RSA();

                var keys = rsa.CreateKeys();

                // keys[0] is taken as the public key and keys[1] as the private key.
                this.RSAPublicKey = keys[0];
                this.RSAPrivateKey = keys[1];
            }
            catch { throw; }
        }

        /// <summary>
        /// 지정된 문자열을 공개키를 이용하여 암호화합니다.
        /// </summary>
		/// <param name="PublicKeyPath">공개키 Xml 파일의 물리적 경로를 지정합니다.</param>
		/// <param name="Value">암호화할 문자열을 지정합니다.</param>
		/// <returns>암호화한 값을 반환합니다.</returns>
        public string GetEncryptRSAPublicPath(string PublicKeyPath, string Value)
        {
            // A backslash is doubled and line breaks are turned into two-character escapes before
            // encrypting. For example, "a\r\nb" (4 characters) becomes a, backslash, r, backslash,
            // n, b (6 characters). The decrypt methods reverse this. Value must not be null,
            // because Replace is called on it first.
            Value = Value.Replace("\\", "\\\\");
            Value = Value.Replace("\r", "\\r");
            Value = Value.Replace("\n", "\\n");

            // Every RSA method builds a fresh instance and stores it in the field, overwriting
            // whatever key an earlier call loaded into it.
            rsa = new IXVIVEX.Common.Encryption.RSA();
            rsa.LoadPublicFromXmlPath(PublicKeyPath);

            // Encrypts the UTF-8 bytes of the escaped text. The result is returned as Base64,
            // which is the form the decrypt methods read.
            var sourceBytes = System.Text.Encoding.UTF8.GetBytes(Value);

            return Convert.ToBase64String(rsa.EncryptPublic(sourceBytes));
        }

        /// <summary>
        /// 지정된 문자열을 공개키를 이용하여 암호화합니다.
        /// </summary>
        /// <param name="PublicKeyString">공개키 XML 데이터를 지정합니다.</param>
        /// <param name="Value">암호화할 문자열을 지정합니다.</param>
        /// <returns>암호화한 값을 반환합니다.</returns>
        public string GetEncryptRSAPublicString(string PublicKeyString, string Value)
        {
            Value = Value.Replace("\\", "\\\\");
            Value = Value.Replace("\r", "\\r");
            Value = Value.Replace("\n", "\\n");

            rsa = new IXVIVEX.Common.Encryption.RSA();
            rsa.LoadPublicFromXmlString(PublicKeyString);

            var sourceBytes = System.Text.Encoding.UTF8.GetBytes(Value);

            return Convert.ToBase64String(rsa.EncryptPublic(sourceBytes));
        }

        /// <summary>
        /// 지정된 문자열을 은닉키를 이용하여 암호화합니다.
        /// </summary>
		/// <param name="PrivateKeyPath">은닉키 Xml 파일의 물리적 경로를 지정합니다.</param>
		/// <param name="Value">암호화할 문자열을 지정합니다.</param>
		/// <returns>암호화한 값을 반환합니다.</returns>
        public string GetEncryptRSAPrivatePath(string PrivateKeyPath, string Value)
        {
            Value = Value.Replace("\\", "\\\\");
            Value = Value.Replace("\r", "\\r");
            Value = Value.Replace("\n", "\\n");

            rsa = new IXVIVEX.Common.Encryption.RSA();
            rsa.LoadPrivateFromXmlPath(PrivateKeyPath);

            var sourceBytes = System.Text.Encoding.UTF8.GetBytes(Value);

            return Convert.ToBase64String(rsa.EncryptPrivate(sourceBytes));
        }

        /// <summary>
        /// 지정된 문자열을 은닉키를 이용하여 암호화합니다.
        /// </summary>
        /// <param name="PrivateKeyString">은닉키 XML 데이터를 지정합니다.</param>
        /// <param name="Value">암호화할 문자열을 지정합니다.</param>
        /// <returns>암호화한 값을 반환합니다.</returns>
        public string GetEncryptRSAPrivateString(string PrivateKeyString, string Value)
        {
            Value = Value.Replace("\\", "\\\\");
            Value = Value.Replace("\r", "\\r");
            Value = Value.Replace("\n", "\\n");

            rsa = new IXVIVEX.Common.Encryption.RSA();
            rsa.LoadPrivateFromXmlString(PrivateKeyString);

            var sourceBytes = System.Text.Encoding.UTF8.GetBytes(Value);

            return Convert.ToBase64String(rsa.EncryptPrivate(sourceBytes));
        }

        /// <summary>
        /// 지정된 문자열을 공개키를 이용하여 복호화합니다.
        /// </summary>
		/// <param name="PublicKeyPath">공개키 Xml 파일의 물리적 경로를 지정합니다.</param>
		/// <param name="Value">복호화할 문자열을 지정합니다.</param>
		/// <returns>복호화한 값을 반환합니다.</returns>
        public string GetDecryptRSAPublicPath(string PublicKeyPath, string Value)
        {
            rsa = new IXVIVEX.Common.Encryption.RSA();
            rsa.LoadPublicFromXmlPath(PublicKeyPath);

            // Value must be Base64; anything else makes Convert.FromBase64String throw
            // FormatException before decryption starts.
            var sourceBytes = Convert.FromBase64String(Value);

            var decryptBytes = rsa.DecryptPublic(sourceBytes);

            // This undoes the escaping done before encryption in one pass: a backslash-r or
            // backslash-n pair becomes a line break and a doubled backslash becomes one, so a
            // backslash-r or backslash-n already in the original text comes back unchanged.
            return System.Text.RegularExpressions.Regex.Replace(System.Text.Encoding.UTF8.GetString(decryptBytes), @"\\[\\rn]", m => m.Value == "\\r" ? "\r" : m.Value == "\\n" ? "\n" : "\\");
        }

        /// <summary>
        /// 지정된 문자열을 공개키를 이용하여 복호화합니다.
        /// </summary>
		/// <param name="PublicKeyString">공개키 XML 데이터를 지정합니다.</param>
		/// <param name="Value">복호화할 문자열을 지정합니다.</param>
		/// <returns>복호화한 값을 반환합니다.</returns>
        public string GetDecryptRSAPublicString(string PublicKeyString, string Value)
        {
            rsa = new IXVIVEX.Common.Encryption.RSA();
            rsa.LoadPublicFromXmlString(PublicKeyString);

            var sourceBytes = Convert.FromBase64String(Value);

            var decryptBytes = rsa.DecryptPublic(sourceBytes);

            return System.Text.RegularExpressions.Regex.Replace(System.Text.Encoding.UTF8.GetString(decryptBytes), @"\\[\\rn]", m => m.Value == "\\r" ? "\r" : m.Value == "\\n" ? "\n" : "\\");
        }

        /// <summary>
        /// 지정된 문자열을 은닉키를 이용하여 복호화합니다.
        /// </summary>
		/// <param name="PrivateKeyPath">은닉키 Xml 파일의 물리적 경로를 지정합니다.</param>
		/// <param name="Value">복호화할 문자열을 지정합니다.</param>
		/// <returns>복호화한 값을 반환합니다.</returns>
        public string GetDecryptRSAPrivatePath(string PrivateKeyPath, string Value)
        {
            rsa = new IXVIVEX.Common.Encryption.RSA();
            rsa.LoadPrivateFromXmlPath(PrivateKeyPath);

            var sourceBytes = Convert.FromBase64String(Value);

            var decryptBytes = rsa.DecryptPrivate(sourceBytes);

            return System.Text.RegularExpressions.Regex.Replace(System.Text.Encoding.UTF8.GetString(decryptBytes), @"\\[\\rn]", m => m.Value == "\\r" ? "\r" : m.Value == "\\n" ? "\n" : "\\");
        }

        /// <summary>
        /// 지정된 문자열을 은닉키를 이용하여 복호화합니다.
        /// </summary>
		/// <param name="PrivateKeyString">은닉키 XML 데이터를 지정합니다.</param>
		/// <param name="Value">복호화할 문자열을 지정합니다.</param>
		/// <returns>복호화한 값을 반환합니다.</returns>
        public string GetDecryptRSAPrivateString(string PrivateKeyString, string Value)
        {
            rsa = new IXVIVEX.Common.Encryption.RSA();
            rsa.LoadPrivateFromXmlString(PrivateKeyString);

            var sourceBytes = Convert.FromBase64String(Value);

            var decryptBytes = rsa.DecryptPrivate(sourceBytes);

            return System.Text.RegularExpressions.Regex.Replace(System.Text.Encoding.UTF8.GetString(decryptBytes), @"\\[\\rn]", m => m.Value == "\\r" ? "\r" : m.Value == "\\n" ? "\n" : "\\");
        }

        #endregion

        #endregion

        #region 이메일 보내기

        /// <summary>
        /// SMTP Client와 서버간의 로그를 디버깅 용으로 출력할 경우 사용합니다.
        /// </summary>
        public bool TraceSmtpLog { get; set; }

		/// <summary>
		/// 사전에 지정된 메일 서버로 이메일을 보냅니다.
		/// </summary>
		/// <param name="To">받는 사람 이메일 주소</param>
		/// <param name="From">보내는 사람 이메일 주소</param>
		/// <param name="Subject">이메일 제목</param>
		/// <param name="Body">이메일 본문</param>
		public void SendEmail(string From, string To, string Subject, string Body)
		{
			try
			{
				ArrayList _toList = new ArrayList();
				// The string overloads wrap each address in a one-element list and always send as
				// Html.
				_toList.Add(To);

				// Cc and Bcc are passed as null, so the full overload leaves them unset.
				this.SendEmail(From, _toList, null, null, Subject, Body, MessageType.Html);
			}
			catch (SmtpException ex)
			{
				// The full overload already turns SmtpException into ArgumentException, so errors
				// from sending arrive here as ArgumentException and pass through the bare rethrow.
				throw new ArgumentException("[" + ex.Source + "] " + ex.Message);
			}
			catch
			{
				throw;
			}
		}

		/// <summary>
		/// 사전에 지정된 메일 서버로 이메일을 보냅니다.
		/// </summary>
		/// <param name="To">받는 사람 이메일 주소</param>
		/// <param name="From">보내는 사람 이메일 주소</param>
		/// <param name="Cc">참조란 이메일 주소</param>
		/// <param name="Subject">이메일 제목</param>
		/// <param name="Body">이메일 본문</param>
		public void SendEmail(string From, string To, string Cc, string Subject, string Body)
		{
			try
			{
				ArrayList _toList = new ArrayList();
				_toList.Add(To);

				ArrayList _ccList = new ArrayList();
				_ccList.Add(Cc);

				this.SendEmail(From, _toList, _ccList, null, Subject, Body, MessageType.Html);
			}
			catch (SmtpException ex)
			{
				throw new ArgumentException("[" + ex.Source + "] " + ex.Message);
			}
			catch
			{
				throw;
			}
		}

		/// <summary>
		/// 사전에 지정된 메일 서버로 이메일을 보냅니다.
		/// </summary>
		/// <param name="To">받는 사람 이메일 주소</param>
		/// <param name="From">보내는 사람 이메일 주소</param>
		/// <param name="Cc">참조란 이메일 주소</param>
		/// <param name="Bcc">숨은 참조란 이메일 주소</param>
		/// <param name="Subject">이메일 제목</param>
		/// <param name="Body">이메일 본문</param>
		public void SendEmail(string From, string To, string Cc, string Bcc, string Subject, string Body)
		{
			try
			{
				ArrayList _toList = new ArrayList();
				_toList.Add(To);

				ArrayList _ccList = new ArrayList();
				_ccList.Add(Cc);

				ArrayList _bccList = new ArrayList();
				_bccList.Add(Bcc);

				this.SendEmail(From, _toList, _ccList, _bccList, Subject, Body, MessageType.Html);
			}
			catch (SmtpException ex)
			{
				throw new ArgumentException("[" + ex.Source + "] " + ex.Message);
			}
			catch
			{
				throw;
			}
		}

        /// <summary>
        /// 사전에 지정된 메일 서버로 이메일을 보냅니다.
        /// </summary>
        /// <param name="To">받는 사람 이메일 주소</param>
        /// <param name="From">보내는 사람 이메일 주소</param>
        /// <param name="Cc">참조란 이메일 주소</param>
        /// <param name="Bcc">숨은 참조란 이메일 주소</param>
        /// <param name="Subject">이메일 제목</param>
        /// <param name="Body">이메일 본문</param>
        /// <param name="MessageType">이메일 형식을 지정합니다.</param>
        public void SendEmail(string From, ArrayList To, ArrayList Cc, ArrayList Bcc, string Subject, string Body, MessageType MessageType)
		{
			try
			{
				EmailMessage _objMsg = new EmailMessage();
				_objMsg.From = From;
				_objMsg.To = To;

				// A null Cc or Bcc leaves the EmailMessage property at its own value instead of
				// assigning null.
				if (Cc != null)
					_objMsg.Cc = Cc;

				if (Bcc != null)
					_objMsg.Bcc = Bcc;

				_objMsg.Subject = Subject;
				_objMsg.Body = Body;
				_objMsg.MessageType = (EmailMessage.EmailType)MessageType;

				SMTPServer _objServer = new SMTPServer();
                // TraceSmtpLog is read at send time, and each send uses a new SMTPServer.
                _objServer.TraceSmtpLog = this.TraceSmtpLog;
				_objServer.EmailMessage = _objMsg;
				_objServer.Send();
			}
			catch (SmtpException ex)
			{
				// SmtpException becomes an ArgumentException with the text "[Source] Message"; for
				// example, Source "Mailer" with Message "timeout" gives "[Mailer] timeout". The
				// original exception is not attached as InnerException, so callers can neither
				// catch SmtpException from this method nor see its stack.
				throw new ArgumentException("[" + ex.Source + "] " + ex.Message);
			}
			catch
			{
				throw;
			}
		}

		#endregion

		#region 시간관련 함수

		/// <summary>
		/// 유닉스 타임 스탬프 (Unix Time Stamp) 값을 Datetime 값으로 변환합니다.
		/// </summary>
		/// <param name="Timestamp">Unix Time Stamp로 변환할 시간 값을 지정합니다.</param>
		/// <returns>변환된 값을 반환합니다.</returns>
		public System.DateTime ConvertFromUnixTimestamp(double Timestamp)
		{
			return IXVIVEX.Common.DateTime.ConvertFromUnixTimestamp(Timestamp);
		}

		/// <summary>
		/// Datetime 값을 유닉스 타임 스탬프 (Unix Time Stamp) 값으로 변환합니다.
		/// </summary>
		/// <param name="Date">Unix Time Stamp로 변환할 날짜를 지정합니다.</param>
		/// <returns>변환된 값을 반환합니다.</returns>
		public double ConvertToUnixTimestamp(System.DateTime Date)
		{
			return IXVIVEX.Common.DateTime.ConvertToUnixTimestamp(Date);
		}

		/// <summary>
		/// 문자열을 DateTime 구조체로 변환합니다.
		/// </summary>
		/// <param name="Input">DateTime 구조체로 변환할 문자열을 지정합니다.</param>
		/// <returns>변환된 값을 반환합니다.</returns>
		public System.DateTime ParseDate(string Input)
		{
			return IXVIVEX.Common.DateTime.ParseDate(Input);
		}

		#endregion 

		#region 메시지 차단대화상자 띄우기

		/// <summary>
		/// 에러가 발생했을 경우 Error 메서드를 호출하기 위하여 Caller Form을 설정합니다. 대개의 경우 Error 메서드는 BaseForm에 있기 때문에 BaseForm 타입으로 설정합니다.
		/// </summary>
		public BaseForm ErrorCallerForm { get; set; }

		/// <summary>
		/// 메시지 박스를 차단대화상자로 띄우고 Ask 형식으로 묻고 그에 맞는 값을 반환합니다.
		/// </summary>
		/// <param name="Message">전송할 메시지 문자열입니다.</param>
		/// <returns>Yes/No 형식에 맞게 대화상자를 띄운 후에 "예(Y)를 선택했을 경우는 DialogResult.Yes, 아니요(N)를 선택했을 경우는 DialogResult.No, 그 외에는 DialogResult.None"의 값을 가져옵니다.</returns>
		public DialogResult Ask(string Message)
		{
			DialogResult _retValue = DialogResult.None;

			// Invoke runs the dialog on the thread that owns this control's handle and blocks
			// until it closes, so these helpers can be called from worker threads. The handle must
			// already exist, or Invoke throws.
			this.Invoke(new Action(() =>
									{
										_retValue = System.Windows.Forms.MessageBox.Show(Message, this.GetAppName(), MessageBoxButtons.YesNo, MessageBoxIcon.Question);
									}));

			// _retValue is assigned inside the delegate, and Invoke returns only after the
			// delegate has run.
			return _retValue;
		}

		/// <summary>
		/// 메시지 박스를 차단대화상자로 띄우고 일반 정보 타입으로 띄웁니다.
		/// </summary>
		/// <param name="Message">전송할 메시지 문자열입니다.</param>
		public void Info(string Message)
		{
			this.Invoke(new Action(() =>
									{
										// Only Info passes this control as the dialog owner; Ask
										// and Warning show without one.
										System.Windows.Forms.MessageBox.Show(this, Message, this.GetAppName(), MessageBoxButtons.OK, MessageBoxIcon.Information);
									}));
		}

		/// <summary>
		/// 메시지 박스를 차단대화상자로 띄우고 경고 타입으로 띄웁니다.
		/// </summary>
		/// <param name="Message">전송할 메시지 문자열입니다.</param>
		public void Warning(string Message)
		{
			this.Invoke(new Action(() =>
									{
										System.Windows.Forms.MessageBox.Show(Message, this.GetAppName(), MessageBoxButtons.OK, MessageBoxIcon.Warning);
									}));
		}

		public void Error(Exception Error)
		{
            // Logged before any UI work, so the entry is written even if the report dialog cannot
            // be shown.
            IXVIVEX.Common.Logger.Error(Error);

			ErrorReport _report = new ErrorReport();
			_report.ErrorException = Error;
			// ParentForm must be a BaseForm or null; any other Form type makes this cast throw
			// InvalidCastException before the dialog opens. A control with no parent form passes
			// null.
			_report.ErrorCallerForm = (BaseForm)this.ParentForm;

			this.Invoke(new Action(() =>
									{
										// The report is modal, owned by this control, and shown on
										// its UI thread.
										_report.ShowDialog(this);
									}));
		}

		#endregion

        #region BaseForm 생성자 별 공통 사용 속성

        /// <summary>
        /// 폼의 AutoScaleMode를 가져오거나 저장합니다. OS별로 폰트 크기가 다를 경우에 컨트롤의 크기도 달라지는 오류를 방지합니다.
        /// </summary>
        [DefaultValue(AutoScaleMode.None)]
        [Category("IXVIVEX Framework")]
        [Description("폼의 AutoScaleMode를 가져오거나 저장합니다. OS별로 폰트 크기가 다를 경우에 컨트롤의 크기도 달라지는 오류를 방지합니다.")]
        public new AutoScaleMode AutoScaleMode { get; set; }

        public bool DoNotMaximize { get; set; }

        #endregion

        #region 변환형식 사용자 정의

        /// <summary>
		/// 지정된 Object 값을 논리 값으로 변환하여 반환합니다.
		/// </summary>
		/// <param name="_objVal">가져올 값을 지정합니다.</param>
		/// <returns>지정된 Object 값을 논리 값으로 변환하여 반환합니다.</returns>
		public bool GetBool(object _objVal)
		{
			return IXVIVEX.Common.Miscellaneous.GetBool(_objVal);
		}

		/// <summary>
		/// 지정된 Int32 값을 논리 값으로 변환하여 반환합니다.
		/// </summary>
		/// <param name="_intVal">가져올 값을 지정합니다.</param>
		/// <returns>지정된 Int32 값을 논리 값으로 변환하여 반환합니다.</returns>
		public bool GetBool(int _intVal)
		{
			return IXVIVEX.Common.Miscellaneous.GetBool(_intVal);
		}

		/// <summary>
		/// 지정된 String 값을 논리 값으로 변환하여 반환합니다.
		/// </summary>
		/// <param name="_strVal">가져올 값을 지정합니다.</param>
		/// <returns>지정된 String 값을 논리 값으로 변환하여 반환합니다.</returns>
		public bool GetBool(string _strVal)
		{
			return IXVIVEX.Common.Miscellaneous.GetBool(_strVal);
		}
        #endregion

        #region 숫자양식의 문자열 포맷팅

        /// <summary>
        /// 숫자 문자열을 #,###,###,##0.#### 형식으로 가져옵니다.
        /// </summary>
        /// <param name="Value">문자열</param>
        /// <returns>포맷팅 된 형태의 문자열</returns>
        public string GetNumber(object Value)
        {
            return IXVIVEX.Common.Miscellaneous.GetNumber(Value);
        }

        /// <summary>
        /// 숫자 문자열을 #,###,###,##0.#### 형식으로 가져옵니다.
        /// </summary>
        /// <param name="Value">문자열</param>
        /// <param name="Decnum">소수자리수</param>
        /// <returns>포맷팅 된 형태의 문자열</returns>
        public string GetNumber(object Value, int Decnum)
        {
            return IXVIVEX.Common.Miscellaneous.GetNumber(Value, Decnum);
        }

        public string GetDataAmount(long DataLength)
        {
            return IXVIVEX.Common.Miscellaneous.GetDataAmount(DataLength);
        }

        #endregion

        #region 고유값 만들기

        /// <summary>
        /// 고유한 ID를 가져옵니다.
        /// </summary>
        [Browsable(false)]
        public string GetUniqueID
        {
            get
            {
                if (this.DesignMode == true)
                    return "";

                // In the designer this returns an empty string without calling
                // Miscellaneous.UniqueID.
                return IXVIVEX.Common.Miscellaneous.UniqueID;
            }
        }

        /// <summary>
        /// 지정된 최대 길이를 갖는 영숫자로 구성된 고유한 문자열 키(Key)값을 가져옵니다.
        /// </summary>
        /// <param name="MaxSize">생성할 문자열의 길이를 지정합니다.</param>
        /// <returns>지정된 최대 문자열 길이 이하의 고유한 문자열 키(Key)값을 가져옵니다.</returns>
        public string GetUniqueKey(int MaxSize)
        {
            try
            {
                return IXVIVEX.Common.Miscellaneous.GetUniqueKey(MaxSize);
            }
            catch { throw; }
        }

        #endregion

        #region 구분자값으로 정렬되어 있는 문자열에서 유일키를 이용하여 원하는 값만 가져오기

        /// <summary>
        /// 구분자값으로 정렬되어 있는 문자열에서 유일키를 이용하여 원하는 값만 가져옵니다.
        /// </summary>
        /// <param name="Source">입력한 문자열</param>
        /// <param name="Key">유일키</param>
        /// <param name="Seperator">구분자</param>
        /// <returns>유일키에 해당하는 Value를 조회하여 반환</returns>
        public string GetAttributeValue(string Source, string Key, string Seperator)
        {
            return IXVIVEX.Common.Miscellaneous.GetAttributeValue(Source, Key, Seperator);
        }

        #endregion

        #region 키 셋 추출하기

        /// <summary>
        /// 컴퓨터의 고유 ID를 추출합니다.
        /// </summary>
        /// <returns>컴퓨터의 고유 ID를 반환합니다.</returns>
        public string GetComputerID()
        {
            return IXVIVEX.Common.Miscellaneous.GetComputerID();
        }

        /// <summary>
        /// 컴퓨터의 이름을 추출합니다.
        /// </summary>
        /// <returns>컴퓨터의 이름을 반환합니다.</returns>
        public string GetComputerName()
        {
            return IXVIVEX.Common.Miscellaneous.GetComputerName();
        }

        /// <summary>
        /// 사용자의 이름을 추출합니다.
        /// </summary>
        /// <returns>사용자의 이름을 반환합니다.</returns>
        public string GetUserName()
        {
            return IXVIVEX.Common.Miscellaneous.GetUserName();
        }

        /// <summary>
        /// 현재 컴퓨터가 있는 도메인의 이름을 추출합니다.
        /// </summary>
        /// <returns>현재 컴퓨터가 있는 도메인의 이름을 반환합니다.</returns>
        public string GetDomainName()
        {
            return IXVIVEX.Common.Miscellaneous.GetDomainName();
        }

        /// <summary>
        /// 대상 Application의 이름을 추출합니다.
        /// </summary>
        /// <returns>대상 Application의 이름을 반환합니다.</returns>
        public string GetAppName()
        {
            return IXVIVEX.Common.Miscellaneous.GetAppName();
        }

        /// <summary>
        /// 대상 Application의 버전을 추출합니다.
        /// </summary>
        /// <returns>대상 Application의 버전을 반환합니다.</returns>
        public string GetAppVersion()
        {
            return IXVIVEX.Common.Miscellaneous.GetAppVersion();
        }

        /// <summary>
        /// 대상 Application의 Platform 정보를 추출합니다.
        /// </summary>
        /// <returns>대상 Application의 Platform 정보를 문자열로 반환합니다.</returns>
        public string GetPlatformName()
        {
            return IXVIVEX.Common.Miscellaneous.GetPlatformName();
        }

        /// <summary>
        /// 대상 Application의 운영체제 버전을 추출합니다.
        /// </summary>
        /// <returns>대상 Application의 운영체제 버전을 반환합니다.</returns>
        public string GetOSVersion()
        {
            return IXVIVEX.Common.Miscellaneous.GetOSVersion();
        }

        /// <summary>
        /// 대상 Application의 운영체제 상세 버전을 추출합니다.
        /// </summary>
        /// <returns>대상 Application의 운영체제 상세 버전을 반환합니다.</returns>
        public string GetOSDetailVersion()
        {
            return IXVIVEX.Common.Miscellaneous.GetOSDetailVersion();
        }

        /// <summary>
        /// 대상 Application의 운영체제 친숙한 버전을 추출합니다.
        /// </summary>
        /// <returns>대상 Application의 운영체제 친숙한 버전을 반환합니다.</returns>
        public string GetOSFriendlyVersion()
        {
            return IXVIVEX.Common.Miscellaneous.GetOSFriendlyVersion();
        }

        /// <summary>
        /// 컴퓨터의 네트워크 IP Address를 추출합니다.
        /// </summary>
        /// <returns>컴퓨터의 네트워크 IP Address를 반환합니다.</returns>
        public string GetIPAddress()
        {
            return IXVIVEX.Common.Miscellaneous.GetIPAddress();
        }

        #endregion

        #region 현재 컴퓨터에서 실행 중인 프로세스 정보들을 가져옵니다.

        /// <summary>
        /// 현재 컴퓨터에서 실행 중인 프로세스의 창 제목, 이름 및 모듈 경로를 가져옵니다.
        /// </summary>
        /// <returns>프로세스 정보를 줄 단위로 연결한 문자열을 반환합니다.</returns>
        public string GetProcessInfo()
        {
            string _retVal = string.Empty;

            // A failure anywhere outside the per-process module read ends the work and returns the
            // lines built so far; no exception leaves this method. In the designer it returns an
            // empty string without listing processes.
            try
            {
                if (this.DesignMode == true)
                    return _retVal;

                // Keeps one process per ProcessName, taking the first entry of each group as
                // GetProcesses returned it, so several running instances of one program appear
                // once. The result is sorted by name.
                System.Diagnostics.Process[] procs = (from x in System.Diagnostics.Process.GetProcesses()
                                                      group x by new { x.ProcessName } into y
                                                      select (from z in y select z).FirstOrDefault()).OrderBy(t => t.ProcessName).ToArray();

                foreach (System.Diagnostics.Process proc in procs)
                {
                    string _modulePath = string.Empty;

                    try
                    {
                        // Reading modules can throw for processes this one may not inspect. The
                        // path then stays empty and the entry is still written.
                        _modulePath = proc.Modules[0].FileName;
                    }
                    catch
                    { }

                    // Writes one line per process ending in CR LF, for example
                    // "[T]Main;[P]app;[L]C:\apps\app.exe". A process without a main window has an
                    // empty [T] part.
                    _retVal += string.Format("[T]{0};[P]{1};[L]{2}\r\n",
                                            proc.MainWindowTitle,
                                            proc.ProcessName,
                                            _modulePath
                                            );
                }
            }
            catch
            { }

            return _retVal;
        }

        #endregion

        #region 오류 보고 기능

        /// <summary>
        /// 오류 보고 창에서 "오류 보고하기" 버튼을 클릭하면 발생하는 이벤트에 등록시킬 오류 전송 대리자를 정의합니다.
        /// </summary>
        /// <param name="sender">이벤트를 전달한 대상</param>
        /// <param name="e">이벤트의 k 오류 보고 이벤트 변수</param>
        public delegate void ErrorReportHandler(object sender, ErrorReportEventArgs e);

        /// <summary>
        /// 오류 보고 창에서 "오류 보고하기" 버튼을 클릭하면 발생하는 이벤트입니다.
        /// </summary>
        [Category("IXVIVEX Framework")]
        [Description("오류 보고 창에서 \"오류 보고하기\" 버튼을 클릭하면 발생하는 이벤트입니다.")]
        public event ErrorReportHandler ErrorReported;

        /// <summary>
        /// ErrorReported 이벤트가 등록되어 있으면 해당 이벤트를 발생시킵니다.
        /// </summary>
        /// <param name="sender">이벤트를 전달한 대상</param>
        /// <param name="e">이벤트의 k 오류 보고 이벤트 변수</param>
        public virtual void ErrorReport(object sender, ErrorReportEventArgs e)
        {
            // With no subscriber nothing happens. IsErrorReportable reports the same condition.
            if (this.ErrorReported != null)
            {
                this.ErrorReported(sender, e);
            }
        }

        /// <summary>
        /// 오류보고가 가능한 지 여부를 가져옵니다.
        /// </summary>
        [Category("IXVIVEX Framework")]
        [Description("오류 보고가 가능한지 여부를 가져오거나 저장합니다.")]
        public bool IsErrorReportable
        {
            get
            {
                if (this.ErrorReported != null)
                    return true;

                return false;
            }
        }

        /// <summary>
        /// 오류 보고 html 본문을 생성합니다.
        /// </summary>
        /// <param name="Exception">발생한 예외를 지정합니다.</param>
        /// <returns>예외를 기반으로 보고 할 수 있는 영문 html 문서</returns>
        public string GetErrorReportHtml(Exception Exception)
        {
            string _retVal = string.Empty;

            try
            {
                IXVIVEX.Common.ErrorReport _err = new IXVIVEX.Common.ErrorReport();
                _retVal = _err.GetErrorReportHtml(Exception);
            }
            catch { throw; }

            return _retVal;
        }

        #endregion
        #endregion
    }
}
