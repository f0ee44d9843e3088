/*
 * Collects Cryptography elements keyed by their Type, so callers look entries up either by
 * position or by CryptographyType.
 */
namespace IXVIVEX.Common.Configuration
{
    using System;
    using System.Configuration;

    /// <summary>
    /// 암호화 키값 Collection
    /// </summary>
    public class CryptographyCollection : ConfigurationElementCollection
    {
        public Cryptography this[int index]
        {
            get
            {
                return (Cryptography)BaseGet(index);
            }
            set
            {
                if (BaseGet(index) != null)
                {
                    this.BaseRemoveAt(index);
                }

                this.BaseAdd(index, value);
            }
        }

        public Cryptography this[CryptographyType key]
        {
            // Scans every element and keeps the last one whose Type matches. With no match it
            // returns a new, unconfigured Cryptography rather than null, so a missing type gives
            // an element with no configured Value.
            get
            {
                Cryptography _cryptography = new Cryptography();
                foreach (Cryptography item in this)
                {
                    if (item.Type == key)
                    {
                        _cryptography = item;
                    }
                }
                return _cryptography;
            }
        }

        protected override ConfigurationElement CreateNewElement()
        {
            return new Cryptography();
        }

        protected override object GetElementKey(ConfigurationElement element)
        {
            return ((Cryptography)element).Type;
        }
    }
}
