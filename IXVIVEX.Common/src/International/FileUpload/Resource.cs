using System.Resources;

namespace IXVIVEX.International.FileUpload
{
    /// <summary>
    /// Resource.resx 리소스
    /// </summary>
    public class Resource
    {
        /// <summary>
        /// The manager is created on first access and returned on every later call.
        /// </summary>
        private static ResourceManager resourceManager;

        public static ResourceManager ResourceManager
        {
            // The manager is bound to this type, so it reads the resources embedded under this
            // class's namespace and name.
            get { return resourceManager ?? (resourceManager = new ResourceManager(typeof(Resource))); }
        }
    }
}
