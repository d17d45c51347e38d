/*
 * Implements the standard dispose pattern for the licensing class. The public Dispose runs the
 * release path with disposing set to true, then suppresses finalization of the object.
 */
namespace ProductLicensingLibrary
{
    using System;
    
    public unsafe partial class ProductLicensing : IDisposable
    {

        protected virtual void Dispose(bool disposing)
        {
            if (disposing)
            {
                // release unmanaged resources
                ReleaseUnmanagedResources();
            }
        }

        /// <summary>
        /// dispose
        /// </summary>
        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }
    }
}
