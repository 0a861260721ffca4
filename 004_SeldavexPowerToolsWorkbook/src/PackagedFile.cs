using System;
using System.IO;

namespace Seldavex.PowerTools.Workbook
{
    /// <summary>
    /// Provides access to an individual file within a packaged Tableau workbook (.twbx) or data source (.tdsx).
    /// </summary>
    public sealed class PackagedFile : ICopyable<PackagedFile>, IHasUniqueId
    {
        /// <summary>
        /// The content source may be shared between copies; only temp-file sources are duplicated
        /// in Copy.
        /// </summary>
        private readonly IPackagedFileContentSource _content;
        private string _name;

        /// <summary>
        /// Gets the content source.
        /// </summary>
        internal IPackagedFileContentSource Content => _content;

        /// <summary>
        /// Gets the packaged entry.
        /// </summary>
        /// <param name="entryName">Name of the entry.</param>
        /// <param name="content">The entry.</param>
        public PackagedFile(string entryName, IPackagedFileContentSource content)
        {
            this.Name = entryName;
            _content = content;
        }

        /// <summary>
        /// Gets the file's base name (with extension, but no directories).
        /// </summary>
        /// <value>The name of the file.</value>
        public string BaseName => Path.GetFileName(this.Name);

        /// <summary>
        /// Gets the name of the file within the packaged file system.
        /// </summary>
        /// <value>The name.</value>
        public string Name
        {
            get { return _name; }
            private set
            {
                // The setter rejects null, empty or whitespace-only names, so Name always holds
                // visible text once constructed.
                if (!value.ContainsVisibleCharacters())
                {
                    throw new ArgumentException("Name must contain visible characters.", "value");
                }
                _name = value;
            }
        }

        /// <summary>
        /// Gets a value indicating whether this packaged file contains an image.
        /// </summary>
        /// <value><c>true</c> if the file is an image; otherwise, <c>false</c>.</value>
        public bool IsImageFile => this.Name.StartsWith("Image/", StringComparison.OrdinalIgnoreCase);

        /// <summary>
        /// Gets a value indicating whether this packaged file is a data file.
        /// </summary>
        /// <value><c>true</c> if the file is a data file; otherwise, <c>false</c>.</value>
        public bool IsDataFile => 
            this.Name.StartsWith("Data/", StringComparison.OrdinalIgnoreCase) || 
            this.Name.StartsWith("Local Data/", StringComparison.OrdinalIgnoreCase);

        /// <summary>
        /// Gets the length in bytes of the file within the packaged file system.
        /// </summary>
        /// <value>The length.</value>
        public long Length => _content.GetLength();

        /// <summary>
        /// Opens a stream that enables reading the individual file for this entry.
        /// </summary>
        /// <returns>The stream.</returns>
        public PackagedFileReader Open()
        {
            // Each call opens a new reader; the caller is responsible for disposing it.
            return _content.Open();
        }

        /// <summary>
        /// Returns a <see cref="System.String"/> that represents this instance.
        /// </summary>
        /// <returns>
        /// A <see cref="System.String"/> that represents this instance.
        /// </returns>
        public override string ToString() => this.Name;

        /// <summary>
        /// Copies the file (with the same name) to the destination package.
        /// </summary>
        /// <param name="destination">The destination package.</param>
        /// <param name="force">If <c>true</c>, an existing file with the same name will be overwritten; 
        /// otherwise, an exception will be thrown.</param>
        /// <returns>A <see cref="PackagedFile"/> object that represents the file in the destination package.</returns>
        /// <exception cref="System.InvalidOperationException"></exception>
        public PackagedFile CopyTo(TableauFile destination, bool force = false)
        {
            return this.CopyTo(destination, Name, force);
        }

        /// <summary>
        /// Copies the file (with the specified name) to the destination package.
        /// </summary>
        /// <param name="destination">The destination package.</param>
        /// <param name="newName">The name of the file in the destination package.</param>
        /// <param name="force">If <c>true</c>, an existing file with the same name will be overwritten; 
        /// otherwise, an exception will be thrown.</param>
        /// <returns>A <see cref="PackagedFile"/> object that represents the file in the destination package.</returns>
        /// <exception cref="System.ArgumentNullException"></exception>
        /// <exception cref="System.InvalidOperationException"></exception>
        public PackagedFile CopyTo(TableauFile destination, string newName, bool force = false)
        {
            if (destination == null)
            {
                throw new ArgumentNullException("destination");
            }

            // newName is checked for null here; a name with no visible characters is rejected
            // later by the Name setter when it is assigned to the copy.
            if (newName == null)
            {
                throw new ArgumentNullException("newName");
            }

            // The copy is renamed before the lookup, so the name clash check uses the new name,
            // not this file's name.
            var copy = this.Copy();
            copy.Name = newName;

            // remove an existing package file with the new name, if found
            var existing = destination.PackagedFiles[copy.Name];
            // Without force, a clash throws and the destination is left unchanged.
            if (existing != null)
            {
                if (force)
                {
                    // The old entry is removed first so the destination never holds two files
                    // under one name.
                    destination.PackagedFiles.Remove(existing);
                }
                else
                {
                    throw new InvalidOperationException(@"The destination workbook already contains a packaged file with the name """ + copy.Name + @"""." );
                }
            }

            destination.PackagedFiles.Add(copy);

            return copy;
        }

        /// <summary>
        /// Creates a copy of the packaged file.
        /// </summary>
        internal PackagedFile Copy()
        {
            // A temp-file source is duplicated so the copy owns its own data; any other source is
            // shared with the original.
            if (_content is TempFileContentSource mmf)
            {
                return new PackagedFile(this.Name, mmf.Copy());
            }

            return new PackagedFile(this.Name, _content);
        }

        /// <summary>
        /// The name is the identity, which is why a package cannot hold two files with the same
        /// name.
        /// </summary>
        string IHasUniqueId.UniqueId => Name;
    }
}
