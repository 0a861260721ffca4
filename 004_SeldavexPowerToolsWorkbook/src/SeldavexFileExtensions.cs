using System;

namespace Seldavex.PowerTools.Workbook
{
    internal static class SeldavexFileExtensions
    {
        /// <summary>
        /// Provides a visible FlushChanges interface of 
        /// TableauFile. Changes will not be applied to 
        /// the file until FlushChanges is called. And they 
        /// will be cached up until that point, so if your 
        /// file is large this will require a large amount 
        /// of memory and possibly lead to an out of memory 
        /// exception. 
        /// </summary>
        /// <exception cref="System.ArgumentNullException">
        /// @file
        /// </exception>
        /// <param name="file">Seldavex file containing modifications to be applied</param>
        public static void FlushChanges(this TableauFile file)
        {
            // Throws if file is null; otherwise passes the call to the file's IBufferChanges
            // implementation.
            if (file == null)
            {
                throw new ArgumentNullException("file");
            }

            ((IBufferChanges)file).FlushChanges();
        }
    }
}
