/*
 * Keeps an ordered list of typed parameter values, mirrored in a hash set for membership checks.
 * `Add` rejects an item that is equal to one already stored. `Load` fills the collection from a
 * column: it parses each member of the column's first members element, then adds the column's own
 * value and alias as one more entry, unless an existing entry already matches both. `Remove` and
 * `Clear` raise `ValueRemoved` for each item actually removed. Subclasses supply `CreateValue` and
 * may override `ParseValue` or `CreateValueFromXml`.
 */
namespace Seldavex.PowerTools.Workbook.Parameters;

public abstract class ParameterValueCollection<TValue, TInnerValue> : ICollection<TValue>
	where TValue : ParameterValue<TInnerValue>
{
	readonly List<TValue> _collection;
	/// <summary>
	/// Holds the same items as `_collection`; `Add`, `Remove` and `Clear` update both, and
	/// `Contains` reads only this set.
	/// </summary>
	readonly HashSet<TValue> _uniqueCollection;

	internal event EventHandler<ParameterValueItemRemovedEventArgs<TValue>>? ValueRemoved;

	internal ParameterValueCollection()
	{
		this._collection = new List<TValue>();
		this._uniqueCollection = new HashSet<TValue>();
	}

	public TValue Add(TInnerValue value, string? alias = null)
	{
		TValue newValue = CreateValue(value, alias);
		Add(newValue);
		return newValue;
	}

	protected abstract TValue CreateValue(TInnerValue value, string? alias);

	public TValue this[int index]
	{
		get { return _collection[index]; }
	}

	protected virtual TInnerValue ParseValue(string value)
	{
		return (TInnerValue)Convert.ChangeType(value, typeof(TInnerValue), Globalization.TableauCulture.XmlCulture);
	}

	protected virtual TValue CreateValueFromXml(TInnerValue value, string? alias)
	{
		return CreateValue(value, alias);
	}

	internal void Load(Physical.Column xml)
	{
		if (xml == null)
		{
			throw new ArgumentNullException(nameof(xml));
		}

		// Only the first members element is read; a column without one skips straight to its own
		// value.
		IList<Physical.Column.MembersLocalType.MemberLocalType>? members = xml.Members?.FirstOrDefault()?.Member;
		if (members != null)
		{
			foreach (Physical.Column.MembersLocalType.MemberLocalType member in members)
			{
				TInnerValue val;
				string memberValue = member.Value.DefaultNonEmptyValue();
				try
				{
					val = ParseValue(memberValue);
				}
				catch (Exception ex)
				{
					// Any parse failure is wrapped with the target type and the raw text.
					throw ParameterValueFormatException.Build("Failed to convert member value.", typeof(TInnerValue), memberValue, ex);
				}
				string? alias = member.Alias.DefaultNonEmptyValue();
				TValue listValue = CreateValueFromXml(val, alias);
				// A member equal to one already loaded makes `Add` throw `ArgumentException`.
				Add(listValue);
			}
		}

		// An entry matches when its alias equals the column alias, or both are absent, and its XML
		// text equals the column value. For example, with members 1 and 2 and a column value 2
		// with no alias, nothing is added; a column value 3 would be added.
		if (!xml.Value.IsNullOrEmpty() && !this._collection.Any(val =>
										{
											string? encodedValue = val.GetValueStringForXml();
											return ((val.Alias == null 
														&& xml.Alias.IsNullOrEmpty())
													|| (xml.Alias.ContainsValue(val.Alias)))
												&& ((encodedValue == null && xml.Value.IsNullOrEmpty())
													|| (xml.Value.ContainsValue(encodedValue)));
										}))
		{
			TInnerValue val;
			string memberValue = xml.Value.DefaultNonEmptyValue();
			try
			{
				val = ParseValue(memberValue);
			}
			catch (Exception ex)
			{
				throw ParameterValueFormatException.Build("Failed to convert alias value.", typeof(TInnerValue), memberValue, ex);
			}
			Add(CreateValueFromXml(val, xml.Alias.DefaultNonEmptyValue()));
		}
	}

	public void Add(TValue item)
	{
		if (this.Contains(item))
		{
			throw new ArgumentException("Item is already in the collection.");
		}

		this._collection.Add(item);
		this._uniqueCollection.Add(item);
	}

	public int Count
	{
		get { return _collection.Count;}
	}

	public void Clear()
	{
		// Walks from the end, so values A, B, C raise `ValueRemoved` for C, then B, then A.
		for (var x = _collection.Count - 1; x > -1; x--)
		{
			TValue item = _collection[x];
			bool removed = _collection.Remove(item);
			_uniqueCollection.Remove(item);
			if (removed && ValueRemoved != null)
			{
				ValueRemoved.Invoke(this, new ParameterValueItemRemovedEventArgs<TValue>(item));
			}
		}
	}

	public bool Contains(TValue item)
	{
		return _uniqueCollection.Contains(item);
	}

	public bool Remove(TValue item)
	{
		bool removed = this._collection.Remove(item);
		this._uniqueCollection.Remove(item);
		if (removed)
		{
			ValueRemoved?.Invoke(this, new ParameterValueItemRemovedEventArgs<TValue>(item));
		}
		return removed;
	}

	public IEnumerator<TValue> GetEnumerator()
	{
		return this._collection.GetEnumerator();
	}

	System.Collections.IEnumerator System.Collections.IEnumerable.GetEnumerator()
	{
		return this._collection.GetEnumerator();
	}

	public void CopyTo(TValue[] array, int arrayIndex)
	{
		this._collection.CopyTo(array, arrayIndex);
	}

	public bool IsReadOnly
	{
		get { return false; }
	}
}
