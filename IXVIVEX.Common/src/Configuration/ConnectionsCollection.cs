/*
 * Holds Connection configuration elements keyed by their Name and supports add, replace and remove
 * by index or by name. CreateNewElement and GetElementKey let the configuration system build and
 * identify each element while it reads the file.
 */
namespace IXVIVEX.Common.Configuration
{
    using System.Configuration;

    /// <summary>
    /// App.Config 설정정보 List
    /// </summary>
    public class ConnectionsCollection : ConfigurationElementCollection
    {
        public Connection this[int index]
        {
            get { return (Connection)BaseGet(index); }
            // Any element already at the index is removed first, then the new one is inserted at
            // that position, so the setter replaces it.
            set
            {
                if (BaseGet(index) != null)
                {
                    this.BaseRemoveAt(index);
                }
                this.BaseAdd(index, value);
            }
        }

        public void Add(Connection serviceConfig)
        {
            this.BaseAdd(serviceConfig);
        }

        public void Clear()
        {
            this.BaseClear();
        }

        protected override ConfigurationElement CreateNewElement()
        {
            return new Connection();
        }

        protected override object GetElementKey(ConfigurationElement element)
        {
            return ((Connection)element).Name;
        }

        /// <summary>
        /// Removes by the element's Name, so any stored element with that name is removed, not just
        /// this instance.
        /// </summary>
        public void Remove(Connection serviceConfig)
        {
            this.BaseRemove(serviceConfig.Name);
        }

        public void Remove(string name)
        {
            this.BaseRemove(name);
        }

        public void RemoveAt(int index)
        {
            this.BaseRemoveAt(index);
        }

        #region - Overrides -

        public override bool IsReadOnly()
        {
            return false;
        }

        #endregion
    }
}
