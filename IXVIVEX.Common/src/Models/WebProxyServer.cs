/*
 * Holds proxy connection settings, where each getter returns an explicitly set value and otherwise
 * falls back to the matching appSettings key. Setting an empty value therefore restores the
 * configured default.
 */
using System;
using System.Configuration;

namespace IXVIVEX.Common.Models
{
    public class WebProxyServer
    {
        private string _ipAddress;
        private int _port;
        private string _userName;
        private string _password;

        public string IpAddress
        {
            get
            {
                if (!string.IsNullOrEmpty(_ipAddress))
                {
                    return _ipAddress;
                }

                return ConfigurationManager.AppSettings["IpAddress"];
            }
            set
            {
                // Null or empty is stored as "", which the getter treats as unset, so reads then
                // fall through to AppSettings["IpAddress"].
                _ipAddress = string.IsNullOrEmpty(value) ? "" : value;
            }
        }

        public int Port
        {
            get
            {
                // Zero means unset, so assigning 0 makes reads use the configured Port instead.
                if (_port != 0)
                {
                    return _port;
                }

                // A missing "Port" key gives null, which Convert.ToInt32 turns into 0, while
                // non-numeric text throws FormatException.
                return Convert.ToInt32(ConfigurationManager.AppSettings["Port"]);
            }
            set
            {
                _port = value;
            }
        }

        public string UserName
        {
            get
            {
                if (!string.IsNullOrEmpty(_userName))
                {
                    return _userName;
                }

                return ConfigurationManager.AppSettings["UserName"];
            }
            set
            {
                _userName = string.IsNullOrEmpty(value) ? "" : value;
            }
        }

        public string Password
        {
            get
            {
                if (!string.IsNullOrEmpty(_password))
                {
                    return _password;
                }

                return ConfigurationManager.AppSettings["Password"];

            }
            set
            {
                _password = string.IsNullOrEmpty(value) ? "" : value;
            }
        }

        public WebProxyServer()
        {            
        }

        public WebProxyServer(string Address, int Port)
        {            
            // Values go through the property setters, so null or empty arguments still fall back
            // to configuration when read.
            IpAddress = Address;
            this.Port = Port;
        }

        public WebProxyServer(string Address, int Port, string UserName, string Password)
        {
            IpAddress = Address;
            this.Port = Port;
            this.UserName = UserName;
            this.Password = Password;
        }

        public override string ToString()
        {
            return string.Format("{0}:{1}", IpAddress, Port);
        }
    }
}
