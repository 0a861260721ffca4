/*
 * Wraps one or more map-source XML elements that share a name, and exposes that name, built-in
 * kind checks and copying into another workbook. CopyTo clones the elements and renames the copy
 * through the private Name setter. It then rejects or replaces a same-named map source in the
 * destination before adding the copy.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using static Seldavex.PowerTools.Workbook.Physical.WorkbookMapSources;

namespace Seldavex.PowerTools.Workbook
{
	public sealed class MapSource : IFfsXmlWrapper<MapSourceLocalType>, ICopyable<MapSource>, IHasUniqueId
	{
		private readonly TableauFile _workbook;
		private IEnumerable<MapSourceLocalType> _ffsXmlSet;

		internal MapSource(IEnumerable<MapSourceLocalType> ffsXmlSet, TableauFile workbook)
		{
			_workbook = Guard.AgainstNull(workbook, nameof(workbook));

			FfsXmlSet = ffsXmlSet;
		}

		private IEnumerable<MapSourceLocalType> FfsXmlSet
		{
			get { return _ffsXmlSet; }
			set
			{
				Guard.AgainstNullOrEmpty(value, nameof(value));

				// ToArray evaluates the sequence once. Without it, the lazy Select in Copy would
				// produce fresh clones on every enumeration, and renames made through Name would
				// be lost.
				_ffsXmlSet = value.ToArray();
			}
		}

		/// <summary>
		/// A match in any single element is enough, using the comparer from SeldavexConstants.
		/// </summary>
		private bool HasName(string name) => FfsXmlSet.Any(xMap => xMap.Name.ContainsValue(name, SeldavexConstants.CaseSensitiveStringComparer));
		
		public bool IsOnline => HasName("Online");

		public bool IsOffline => HasName("Offline");

		public bool IsTableau => HasName("Tableau");

		/// <summary>
		/// All three built-in names count as internal, but only Online and Offline block renaming.
		/// </summary>
		public bool IsInternal => IsOffline || IsOnline || IsTableau;

		public string Name
		{
			get 
			{
				// Takes the first element that has a non-empty default name value, skipping
				// elements without one; returns null when none has it.
				foreach (var xMap in FfsXmlSet)
				{
					var name = xMap.Name.DefaultNonEmptyValue();

					if (name != null)
					{
						return name;
					}
				}
				
				return null;
			}
			private set
			{
				// An unchanged name returns early, so an online or offline source can still be
				// copied under its own name without throwing.
				if (Name == value)
				{
					return;
				}

				if (IsOnline || IsOffline)
				{
					throw new InvalidOperationException("Cannot rename this map source.");
				}

				if (!value.ContainsVisibleCharacters())
				{
					throw new ArgumentException("Name must contain visible characters.", nameof(value));
				}

				foreach (var xMap in FfsXmlSet)
				{
					// Every element gets the new name, so the getter and HasName see the same
					// value whichever element they read.
					xMap.Name.SetAllOrCreateSingle(value);
				}
			}
		}

		public MapSource CopyTo(TableauFile destination, bool force = false) => CopyTo(destination, Name, force);

		public MapSource CopyTo(TableauFile destination, string newName, bool force = false)
		{
			if (destination == null)
			{
				throw new ArgumentNullException(nameof(destination));
			}

			if (newName == null)
			{
				throw new ArgumentNullException(nameof(newName));
			}

			var newMapSource = Copy(destination);

			// Renaming happens before the lookup, so the conflict check uses the final name.
			newMapSource.Name = newName;

			var existingMapSource = destination.MapSources[newMapSource.Name];

			if (existingMapSource != null)
			{
				if (!force)
				{
					throw new InvalidOperationException($"The destination workbook already contains a map source with the name \"{newMapSource.Name}\".");
				}

				// With force, the existing source is removed first because Add rejects duplicate
				// names.
				destination.MapSources.Remove(existingMapSource);
			}

			destination.MapSources.Add(newMapSource);

			return newMapSource;
		}

		private MapSource Copy(TableauFile destination)
		{
			if (destination == null)
			{
				throw new ArgumentNullException(nameof(destination));
			}
			
			return new MapSource(_ffsXmlSet.Select(x => (MapSourceLocalType)x.Clone()), destination);
		}

		IEnumerable<MapSourceLocalType> IFfsXmlWrapper<MapSourceLocalType>.FfsXmlSet
		{
			get { return FfsXmlSet; }
			set { FfsXmlSet = value; }
		}

		string IHasUniqueId.UniqueId => Name;
	}
}
