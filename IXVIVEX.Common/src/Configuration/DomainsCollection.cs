/*
 * Holds Domain configuration elements keyed by Name and lets code read, add, replace and remove
 * them at runtime. The configuration system calls CreateNewElement for each child element it reads
 * and GetElementKey to identify it.
 */
namespace IXVIVEX.Common.Configuration
{
    using System.Configuration;

    /// <summary>
    /// 사쓰기용 설정값 Collection
    /// 설정파일 <domains></domains>
    /// </summary>
    public class DomainsCollection : ConfigurationElementCollection
    {
        public Domain this[int index]
        {
            get { return (Domain)BaseGet(index); }
            // Any element already at the index is removed before the new one is inserted there, so
            // the setter replaces it.
            set
            {
                if (BaseGet(index) != null)
                {
                    this.BaseRemoveAt(index);
                }
                this.BaseAdd(index, value);
            }
        }

        public void Add(Domain domainConfig)
        {
            this.BaseAdd(domainConfig);
        }

        public void Clear()
        {
            this.BaseClear();
        }

        /// <summary>
        /// When overridden in a derived class, creates a new <see cref="T:System.Configuration.ConfigurationElement" />.
        /// </summary>
        /// <returns>
        /// A new <see cref="T:System.Configuration.ConfigurationElement" />.
        /// </returns>
        protected override ConfigurationElement CreateNewElement()
        {
            return new Domain();
        }

        protected override object GetElementKey(ConfigurationElement element)
        {
            return ((Domain)element).Name;
        }

        /// <summary>
        /// Removal goes by Name, so it drops whichever stored element has that name.
        /// </summary>
        public void Remove(Domain domainConfig)
        {
            this.BaseRemove(domainConfig.Name);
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
        /// <summary>
        /// Returning false lets Add, Remove and Clear change the collection after it has been
        /// loaded.
        /// </summary>
        public override bool IsReadOnly()
        {
            return false;
        }

        #endregion
    }
}
