/*
 * Stores named connection attributes in one dictionary and writes them out as a connection XML
 * element. The typed properties read and write through GetAttribute and SetAttribute, and numbers
 * are stored as strings. Each attribute has a position that decides where it is written: on the
 * connection element, on its nested value element, or on both. Every read goes through the
 * overridable OnGetAttribute hook, including the reads made while writing XML, so a subclass can
 * compute or rewrite values on demand.
 */
#nullable enable

using System;
using System.Collections.Generic;
using System.Linq;
using System.Xml;
using Seldavex.PowerTools.Server.WgServer.Interfaces.Connections;

namespace Seldavex.PowerTools.Server.WgServer.Interfaces.Keychains
{
    public abstract class BaseKeychainConnection : IBaseKeychainConnection
    {
        public const string USERNAME_KEY = "username";
        public const string PASSWORD_KEY = "password";
        public const string CLASS_KEY = "class";
        public const string AUTHENTICATION_KEY = "authentication";
        public const string DATABASE_NAME_KEY = "dbname";
        public const string SCHEMA_KEY = "schema";
        public const string SERVER_KEY = "server";
        public const string PORT_KEY = "port";
        public const string ODBC_CONNECT_STRING_EXTRAS_KEY = "odbc-connect-string-extras";

        /// <summary>
        /// Keyed by attribute name with case-sensitive ordinal comparison, so "Username" and
        /// "username" would be separate entries.
        /// </summary>
        private readonly Dictionary<string, KeychainConnectionAttribute> _attrs;

        protected BaseKeychainConnection()
        {
            _attrs = new Dictionary<string, KeychainConnectionAttribute>(StringComparer.Ordinal);
        }

        public string? Username
        {
            get => GetAttribute(USERNAME_KEY)?.Value;
            set => SetAttribute(USERNAME_KEY, value);
        }

        public string? Password
        {
            get => GetAttribute(PASSWORD_KEY)?.Value;
            set => SetAttribute(PASSWORD_KEY, value);
        }

        public string? Class
        {
            get => GetAttribute(CLASS_KEY)?.Value;
            set => SetAttribute(CLASS_KEY, value);
        }

        public string? Authentication
        {
            get => GetAttribute(AUTHENTICATION_KEY)?.Value;
            set => SetAttribute(AUTHENTICATION_KEY, value);
        }

        public string? DatabaseName
        {
            get => GetAttribute(DATABASE_NAME_KEY)?.Value;
            set => SetAttribute(DATABASE_NAME_KEY, value);
        }

        public string? Schema
        {
            get => GetAttribute(SCHEMA_KEY)?.Value;
            set => SetAttribute(SCHEMA_KEY, value);
        }

        public string? Server
        {
            get => GetAttribute(SERVER_KEY)?.Value;
            set => SetAttribute(SERVER_KEY, value);
        }

        public int? Port
        {
            get => GetInt32Attribute(PORT_KEY);
            set => SetInt32Attribute(PORT_KEY, value);
        }

        public string? OdbcConnectStringExtras
        {
            get => GetAttribute(ODBC_CONNECT_STRING_EXTRAS_KEY)?.Value;
            set => SetAttribute(ODBC_CONNECT_STRING_EXTRAS_KEY, value);
        }

        /// <summary>
        /// Keeps the entry and its position and only nulls the value. The attribute is then skipped
        /// on output but is still reported by HasAttribute. An unknown name is ignored.
        /// </summary>
        public void ClearAttributeValue(string name)
        {
            if (name == null)
            {
                throw new ArgumentNullException(nameof(name));
            }

            if (_attrs.TryGetValue(name, out var attr))
            {
                attr.Value = null;
            }
        }

        public void SetAttribute(string name, string? value)
        {
            if (name == null)
            {
                throw new ArgumentNullException(nameof(name));
            }

            if (_attrs.TryGetValue(name, out var attr))
            {
                attr.Value = value;
            }
            else
            {
                // A name seen for the first time defaults to the Connection position. Subclasses
                // move it with SetAttributePosition, which works whether it is called before or
                // after the value is set.
                attr = new KeychainConnectionAttribute(name, value, KeychainConnectionAttributePosition.Connection);
                _attrs[name] = attr;
            }
        }

        public bool HasAttribute(string name)
        {
            if (name == null)
            {
                throw new ArgumentNullException(nameof(name));
            }

            return _attrs.ContainsKey(name);
        }

        public KeychainConnectionAttribute? GetAttribute(string name)
        {
            // A null name returns null here instead of throwing, unlike the other name-taking
            // methods.
            if (name == null)
            {
                return null;
            }

            _attrs.TryGetValue(name, out var existingAttr);

            // The hook may change the existing object in place or return a different one. A
            // different object replaces the stored entry and a null result removes it, so a plain
            // read can change what later reads see.
            var attr = OnGetAttribute(name, existingAttr);
            if (!ReferenceEquals(existingAttr, attr))
            {
                if (attr == null)
                {
                    _attrs.Remove(name);
                }
                else
                {
                    _attrs[name] = attr;
                }
            }

            return attr;
        }


        protected void SetInt32Attribute(string key, int? value)
        {
            // A null value stores an attribute with a null value rather than removing the entry.
            var v = value.HasValue ? value.Value.ToString() : null;
            SetAttribute(key, v);
        }

        protected int? GetInt32Attribute(string key)
        {
            var v = GetAttribute(key)?.Value;
            if (v == null)
            {
                return null;
            }

            // Text that isn't an int reads as null. For example "8080" gives 8080, while "80a" or
            // "99999999999", which is beyond int range, gives null.
            if (int.TryParse(v, out var result))
            {
                return result;
            }

            return null;
        }

        protected void SetInt64Attribute(string key, long? value)
        {
            var v = value.HasValue ? value.Value.ToString() : null;
            SetAttribute(key, v);
        }

        protected long? GetInt64Attribute(string key)
        {
            var v = GetAttribute(key)?.Value;
            if (v == null)
            {
                return null;
            }

            if (long.TryParse(v, out var result))
            {
                return result;
            }

            return null;
        }

        protected virtual KeychainConnectionAttribute? OnGetAttribute(string name, KeychainConnectionAttribute? existingAttr)
        {
            return existingAttr;
        }

        public IEnumerable<KeychainConnectionAttribute> GetAttributes()
        {
            // The keys are copied to a list before the loop because GetAttribute can remove or
            // replace entries, which would break a live enumeration. Ordinal sorting gives a
            // stable output order: keys server, class, username come out as class, server,
            // username.
            var keys = _attrs.Keys.OrderBy(x => x, StringComparer.Ordinal).ToList();

            foreach (var key in keys)
            {
                var attr = GetAttribute(key);
                if (attr != null)
                {
                    yield return attr;
                }
            }
        }

        public IEnumerable<KeychainConnectionAttribute> GetAttributes(KeychainConnectionAttributePosition position)
        {
            // HasFlag lets an attribute whose position combines Connection and Value appear in
            // both filtered sequences, so that attribute is written twice.
            return GetAttributes().Where(x => x.Position.HasFlag(position));
        }

        public virtual void WriteConnectionElement(XmlWriter writer, bool maskSensitiveData)
        {
            if (writer == null)
            {
                throw new ArgumentNullException(nameof(writer));
            }

            writer.WriteStartElement("connection");

            foreach (var attr in GetAttributes(KeychainConnectionAttributePosition.Connection))
            {
                // Null values are left out, so placeholders from SetAttributePosition and cleared
                // attributes produce no XML attribute.
                if (attr.Value != null)
                {
                    writer.WriteAttributeString(attr.Name, attr.Value);
                }
            }

            writer.WriteStartElement("value");

            foreach (var attr in GetAttributes(KeychainConnectionAttributePosition.Value))
            {
                if (attr.Value != null)
                {
                    // Masking applies only inside the value element and only to the attribute
                    // named password. Every other attribute is written as stored.
                    if (maskSensitiveData && string.Equals(attr.Name, PASSWORD_KEY, StringComparison.Ordinal))
                    {
                        writer.WriteAttributeString(PASSWORD_KEY, "****");
                    }
                    else
                    {
                        writer.WriteAttributeString(attr.Name, attr.Value);
                    }
                }
            }

            // The first call closes value and the second closes connection. The value element is
            // written even when it has no attributes.
            writer.WriteEndElement();
            writer.WriteEndElement();
        }

        public void SetAttributePosition(string name, KeychainConnectionAttributePosition position)
        {
            if (name == null)
            {
                throw new ArgumentNullException(nameof(name));
            }

            // Moves an existing attribute without touching its value. Otherwise it creates a
            // placeholder with a null value, which a later SetAttribute fills while keeping the
            // chosen position.
            if (_attrs.TryGetValue(name, out var attr))
            {
                attr.Position = position;
            }
            else
            {
                attr = new KeychainConnectionAttribute(name, null, position);
                _attrs.Add(name, attr);
            }
        }

        public override string ToString()
        {
            var stringBuilder = new System.Text.StringBuilder();
            var xws = new XmlWriterSettings()
            {
                OmitXmlDeclaration = true
            };

            using (var writer = XmlWriter.Create(stringBuilder, xws))
            {
                // The writer is disposed before the builder is read so that buffered output is
                // flushed. The result is the masked form with no XML declaration.
                WriteConnectionElement(writer, maskSensitiveData: true);
            }

            return stringBuilder.ToString();
        }
    }
}
