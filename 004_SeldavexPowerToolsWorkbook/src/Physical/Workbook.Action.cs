/*
 * Wraps the XML of a workbook action element and its link child in typed objects, so callers read
 * and write child elements and attributes through list-valued properties instead of raw XElement
 * calls. Each property keeps a private wrapper field that stays null until first use, then binds
 * to this element and one fixed name. Static constructors build one name dictionary and one
 * unordered content model per class, and instance constructors register each child's position.
 * Every setter follows one rule: null clears and drops the wrapper, while a list seeds a new
 * wrapper or refills the existing one.
 */
#pragma warning disable 1591

namespace Seldavex.PowerTools.Workbook.Physical
{
    
    
    /// <summary>
    ///<para>The following schema fragment specifies the expected content contained within this class.</para>
    ///<code>
    /// &lt;xs:element name="workbook"&gt;
    ///   &lt;xs:complexType&gt;
    ///     &lt;xs:all&gt;
    ///       &lt;xs:element name="actions" minOccurs="0"&gt;
    ///         &lt;xs:complexType&gt;
    ///           &lt;xs:sequence&gt;
    ///             &lt;xs:element minOccurs="0" maxOccurs="unbounded" name="action"&gt;
    ///               &lt;xs:complexType&gt;
    ///                 &lt;xs:all&gt;
    ///                   &lt;xs:element minOccurs="0" name="activation"&gt;
    ///                     &lt;xs:complexType&gt;
    ///                       &lt;xs:sequence&gt;
    ///                         &lt;xs:element minOccurs="0" maxOccurs="unbounded" name="condition"&gt;
    ///                           &lt;xs:complexType&gt;
    ///                             &lt;xs:sequence&gt;
    ///                               &lt;xs:element maxOccurs="unbounded" name="field-caption" type="xs:string" /&gt;
    ///                             &lt;/xs:sequence&gt;
    ///                             &lt;xs:attribute name="operator" use="required"&gt;
    ///                               &lt;xs:simpleType&gt;
    ///                                 &lt;xs:restriction base="xs:token"&gt;
    ///                                   &lt;xs:enumeration value="$none" /&gt;
    ///                                   &lt;xs:enumeration value="$at-least-one" /&gt;
    ///                                   &lt;xs:enumeration value="$all" /&gt;
    ///                                 &lt;/xs:restriction&gt;
    ///                               &lt;/xs:simpleType&gt;
    ///                             &lt;/xs:attribute&gt;
    ///                           &lt;/xs:complexType&gt;
    ///                         &lt;/xs:element&gt;
    ///                       &lt;/xs:sequence&gt;
    ///                       &lt;xs:attribute name="auto-clear" use="required"&gt;
    ///                         &lt;xs:simpleType&gt;
    ///                           &lt;xs:restriction base="xs:token"&gt;
    ///                             &lt;xs:enumeration value="true" /&gt;
    ///                             &lt;xs:enumeration value="false" /&gt;
    ///                           &lt;/xs:restriction&gt;
    ///                         &lt;/xs:simpleType&gt;
    ///                       &lt;/xs:attribute&gt;
    ///                     &lt;/xs:complexType&gt;
    ///                   &lt;/xs:element&gt;
    ///                   &lt;xs:element minOccurs="0" name="source"&gt;
    ///                     &lt;xs:complexType&gt;
    ///                       &lt;xs:attribute name="dashboard" use="required" /&gt;
    ///                       &lt;xs:attribute name="worksheet" use="required" /&gt;
    ///                       &lt;xs:attribute name="command" use="optional" /&gt;
    ///                       &lt;xs:attribute name="type" use="optional" /&gt;
    ///                     &lt;/xs:complexType&gt;
    ///                   &lt;/xs:element&gt;
    ///                   &lt;xs:element name="link" minOccurs="0"&gt;
    ///                     &lt;xs:complexType&gt;
    ///                       &lt;xs:all&gt;
    ///                         &lt;xs:element name="url-action-type"&gt;
    ///                           &lt;xs:complexType&gt;
    ///                             &lt;xs:sequence&gt;
    ///                               &lt;xs:element ref="format" /&gt;
    ///                               &lt;xs:element minOccurs="0" name="modifier"&gt;
    ///                                 &lt;xs:complexType&gt;
    ///                                   &lt;xs:sequence&gt;
    ///                                     &lt;xs:element maxOccurs="unbounded" name="modifier-field-captions" type="xs:string" /&gt;
    ///                                   &lt;/xs:sequence&gt;
    ///                                   &lt;xs:attribute name="behavior" use="required"&gt;
    ///                                     &lt;xs:simpleType&gt;
    ///                                       &lt;xs:restriction base="xs:token"&gt;
    ///                                         &lt;xs:enumeration value="remove-url-params" /&gt;
    ///                                       &lt;/xs:restriction&gt;
    ///                                     &lt;/xs:simpleType&gt;
    ///                                   &lt;/xs:attribute&gt;
    ///                                   &lt;xs:attribute name="padding" use="optional" /&gt;
    ///                                   &lt;xs:attribute name="target-action-name" use="required" /&gt;
    ///                                 &lt;/xs:complexType&gt;
    ///                               &lt;/xs:element&gt;
    ///                             &lt;/xs:sequence&gt;
    ///                           &lt;/xs:complexType&gt;
    ///                         &lt;/xs:element&gt;
    ///                         &lt;xs:element name="url-action-target"&gt;
    ///                           &lt;xs:complexType&gt;
    ///                             &lt;xs:sequence&gt;
    ///                               &lt;xs:element maxOccurs="unbounded" name="url-param" type="ActionLinkUrlParamLocalType" /&gt;
    ///                             &lt;/xs:sequence&gt;
    ///                             &lt;xs:attribute name="target-url" use="required" /&gt;
    ///                           &lt;/xs:complexType&gt;
    ///                         &lt;/xs:element&gt;
    ///                       &lt;/xs:all&gt;
    ///                       &lt;xs:attribute name="caption" use="required" /&gt;
    ///                       &lt;xs:attribute name="delimiter" use="required" /&gt;
    ///                       &lt;xs:attribute name="escape" use="required"&gt;
    ///                         &lt;xs:simpleType&gt;
    ///                           &lt;xs:restriction base="xs:token"&gt;
    ///                             &lt;xs:enumeration value="default" /&gt;
    ///                           &lt;/xs:restriction&gt;
    ///                         &lt;/xs:simpleType&gt;
    ///                       &lt;/xs:attribute&gt;
    ///                       &lt;xs:attribute name="expression" use="required" /&gt;
    ///                       &lt;xs:attribute name="include-null" use="required"&gt;
    ///                         &lt;xs:simpleType&gt;
    ///                           &lt;xs:restriction base="xs:token"&gt;
    ///                             &lt;xs:enumeration value="true" /&gt;
    ///                             &lt;xs:enumeration value="false" /&gt;
    ///                           &lt;/xs:restriction&gt;
    ///                         &lt;/xs:simpleType&gt;
    ///                       &lt;/xs:attribute&gt;
    ///                       &lt;xs:attribute name="multi-select" use="required"&gt;
    ///                         &lt;xs:simpleType&gt;
    ///                           &lt;xs:restriction base="xs:token"&gt;
    ///                             &lt;xs:enumeration value="true" /&gt;
    ///                             &lt;xs:enumeration value="false" /&gt;
    ///                           &lt;/xs:restriction&gt;
    ///                         &lt;/xs:simpleType&gt;
    ///                       &lt;/xs:attribute&gt;
    ///                       &lt;xs:attribute name="url-escape" use="required"&gt;
    ///                         &lt;xs:simpleType&gt;
    ///                           &lt;xs:restriction base="xs:token"&gt;
    ///                             &lt;xs:enumeration value="true" /&gt;
    ///                             &lt;xs:enumeration value="false" /&gt;
    ///                           &lt;/xs:restriction&gt;
    ///                         &lt;/xs:simpleType&gt;
    ///                       &lt;/xs:attribute&gt;
    ///                     &lt;/xs:complexType&gt;
    ///                   &lt;/xs:element&gt;
    ///                   &lt;xs:element name="command"&gt;
    ///                     &lt;xs:complexType&gt;
    ///                       &lt;xs:sequence&gt;
    ///                         &lt;xs:element minOccurs="0" maxOccurs="unbounded" name="command-param" type="ActionConfigParamLocalType" /&gt;
    ///                       &lt;/xs:sequence&gt;
    ///                       &lt;xs:attribute name="target-worksheet" use="required" /&gt;
    ///                       &lt;xs:attribute name="config" use="optional" /&gt;
    ///                     &lt;/xs:complexType&gt;
    ///                   &lt;/xs:element&gt;
    ///                 &lt;/xs:all&gt;
    ///                 &lt;xs:attribute name="caption" use="required" /&gt;
    ///                 &lt;xs:attribute name="enabled" use="required"&gt;
    ///                   &lt;xs:simpleType&gt;
    ///                     &lt;xs:restriction base="xs:token"&gt;
    ///                       &lt;xs:enumeration value="true" /&gt;
    ///                       &lt;xs:enumeration value="false" /&gt;
    ///                     &lt;/xs:restriction&gt;
    ///                   &lt;/xs:simpleType&gt;
    ///                 &lt;/xs:attribute&gt;
    ///                 &lt;xs:attribute name="name" use="required" /&gt;
    ///               &lt;/xs:complexType&gt;
    ///             &lt;/xs:element&gt;
    ///           &lt;/xs:sequence&gt;
    ///         &lt;/xs:complexType&gt;
    ///       &lt;/xs:element&gt;
    ///       &lt;xs:element minOccurs="0" ref="repository-location" /&gt;
    ///       &lt;xs:element name="datasources"&gt;
    ///         &lt;xs:complexType&gt;
    ///           &lt;xs:sequence&gt;
    ///             &lt;xs:element minOccurs="0" maxOccurs="unbounded" name="datasource"&gt;
    ///               &lt;xs:complexType&gt;
    ///                 &lt;xs:all&gt;
    ///                   &lt;xs:element minOccurs="0" ref="column" /&gt;
    ///                   &lt;xs:element minOccurs="0" name="connection"&gt;
    ///                     &lt;xs:complexType&gt;
    ///                       &lt;xs:all&gt;
    ///                         &lt;xs:element minOccurs="0" ref="bigtable" /&gt;
    ///                         &lt;xs:element name="cols"&gt;
    ///                           &lt;xs:complexType&gt;
    ///                             &lt;xs:sequence&gt;
    ///                               &lt;xs:element maxOccurs="unbounded" name="map"&gt;
    ///                                 &lt;xs:complexType&gt;
    ///                                   &lt;xs:attribute name="key" use="required" /&gt;
    ///                                   &lt;xs:attribute name="value" use="required" /&gt;
    ///                                 &lt;/xs:complexType&gt;
    ///                               &lt;/xs:element&gt;
    ///                             &lt;/xs:sequence&gt;
    ///                           &lt;/xs:complexType&gt;
    ///                         &lt;/xs:element&gt;
    ///                         &lt;xs:element minOccurs="0" name="connections"&gt;
    ///                           &lt;xs:complexType&gt;
    ///                             &lt;xs:sequence&gt;
    ///                               &lt;xs:element maxOccurs="unbounded" name="connection"&gt;
    ///                                 &lt;xs:complexType&gt;
    ///                                   &lt;xs:attribute name="channel" use="required" /&gt;
    ///                                   &lt;xs:attribute name="class" use="required" /&gt;
    ///                                   &lt;xs:attribute name="connection-customization-urls" use="required" /&gt;
    ///                                   &lt;xs:attribute name="connection-customization-version" use="required" /&gt;
    ///                                   &lt;xs:attribute name="dbname" use="required" /&gt;
    ///                                   &lt;xs:attribute name="dbnames" use="required" /&gt;
    ///                                   &lt;xs:attribute name="dws" use="required" /&gt;
    ///                                   &lt;xs:attribute name="generation-settings-version" use="required" /&gt;
    ///                                   &lt;xs:attribute name="generation-version" use="required" /&gt;
    ///                                   &lt;xs:attribute name="generation-version-platform-type" use="required" /&gt;
    ///                                   &lt;xs:attribute name="kerberos-enabled" use="required" /&gt;
    ///                                   &lt;xs:attribute name="logical-database" use="required" /&gt;
    ///                                   &lt;xs:attribute name="named-instance" use="required"&gt;
    ///                                     &lt;xs:simpleType&gt;
    ///                                       &lt;xs:restriction base="xs:token"&gt;
    ///                                         &lt;xs:enumeration value="0" /&gt;
    ///                                         &lt;xs:enumeration value="false" /&gt;
    ///                                       &lt;/xs:restriction&gt;
    ///                                     &lt;/xs:simpleType&gt;
    ///                                   &lt;/xs:attribute&gt;
    ///                                   &lt;xs:attribute name="orig-logical-database" use="required" /&gt;
    ///                                   &lt;xs:attribute name="physical-database" use="required" /&gt;
    ///                                   &lt;xs:attribute name="server" use="required" /&gt;
    ///                                   &lt;xs:attribute name="server-display-name" use="required" /&gt;
    ///                                   &lt;xs:attribute name="server-version" use="required" /&gt;
    ///                                   &lt;xs:attribute name="server-version-platform-type" use="required" /&gt;
    ///                                   &lt;xs:attribute name="source-db-supports-nchar" use="required"&gt;
    ///                                     &lt;xs:simpleType&gt;
    ///                                       &lt;xs:restriction base="xs:token"&gt;
    ///                                         &lt;xs:enumeration value="false" /&gt;
    ///                                       &lt;/xs:restriction&gt;
    ///                                     &lt;/xs:simpleType&gt;
    ///                                   &lt;/xs:attribute&gt;
    ///                                   &lt;xs:attribute name="studio-generated" use="optional"&gt;
    ///                                     &lt;xs:simpleType&gt;
    ///                                       &lt;xs:restriction base="xs:token"&gt;
    ///                                         &lt;xs:enumeration value="True" /&gt;
    ///                                       &lt;/xs:restriction&gt;
    ///                                     &lt;/xs:simpleType&gt;
    ///                                   &lt;/xs:attribute&gt;
    ///                                   &lt;xs:attribute name="unsupported-metadata-fields" use="required" /&gt;
    ///                                   &lt;xs:attribute name="username" use="required" /&gt;
    ///                                   &lt;xs:attribute name="visibility" use="optional"&gt;
    ///                                     &lt;xs:simpleType&gt;
    ///                                       &lt;xs:restriction base="xs:token"&gt;
    ///                                         &lt;xs:enumeration value="external" /&gt;
    ///                                       &lt;/xs:restriction&gt;
    ///                                     &lt;/xs:simpleType&gt;
    ///                                   &lt;/xs:attribute&gt;
    ///                                 &lt;/xs:complexType&gt;
    ///                               &lt;/xs:element&gt;
    ///                             &lt;/xs:sequence&gt;
    ///                           &lt;/xs:complexType&gt;
    ///                         &lt;/xs:element&gt;
    ///                       &lt;/xs:all&gt;
    ///                       &lt;xs:attribute name="class" use="required" /&gt;
    ///                       &lt;xs:attribute name="dbname" use="required" /&gt;
    ///                       &lt;xs:attribute name="default-lang" use="required" /&gt;
    ///                       &lt;xs:attribute name="default-results-location" use="required" /&gt;
    ///                       &lt;xs:attribute name="default-sort-spec" use="required" /&gt;
    ///                       &lt;xs:attribute name="keep-aliases" use="required" /&gt;
    ///                       &lt;xs:attribute name="odbc-use-unicode" use="required" /&gt;
    ///                       &lt;xs:attribute name="schema" use="required" /&gt;
    ///                       &lt;xs:attribute name="server" use="required" /&gt;
    ///                       &lt;xs:attribute name="source-columns-droppable" use="required" /&gt;
    ///                       &lt;xs:attribute name="tablename" use="required" /&gt;
    ///                       &lt;xs:attribute name="flc-user-attributes" use="optional"&gt;
    ///                         &lt;xs:simpleType&gt;
    ///                           &lt;xs:restriction base="xs:token"&gt;
    ///                             &lt;xs:enumeration value="%None%" /&gt;
    ///                           &lt;/xs:restriction&gt;
    ///                         &lt;/xs:simpleType&gt;
    ///                       &lt;/xs:attribute&gt;
    ///                       &lt;xs:attribute name="setup-info" use="optional"&gt;
    ///                         &lt;xs:simpleType&gt;
    ///                           &lt;xs:restriction base="xs:token"&gt;
    ///                             &lt;xs:enumeration value="" /&gt;
    ///                           &lt;/xs:restriction&gt;
    ///                         &lt;/xs:simpleType&gt;
    ///                       &lt;/xs:attribute&gt;
    ///                     &lt;/xs:complexType&gt;
    ///                   &lt;/xs:element&gt;
    ///                 &lt;/xs:all&gt;
    ///                 &lt;xs:attribute name="dbname" use="required" /&gt;
    ///                 &lt;xs:attribute name="default-lang" use="required" /&gt;
    ///                 &lt;xs:attribute name="default-results-location" use="required" /&gt;
    ///                 &lt;xs:attribute name="default-sort-spec" use="required" /&gt;
    ///                 &lt;xs:attribute name="keep-aliases" use="required" /&gt;
    ///                 &lt;xs:attribute name="odbc-use-unicode" use="required" /&gt;
    ///                 &lt;xs:attribute name="schema" use="required" /&gt;
    ///                 &lt;xs:attribute name="server" use="required" /&gt;
    ///                 &lt;xs:attribute name="source-columns-droppable" use="required" /&gt;
    ///                 &lt;xs:attribute name="tablename" use="required" /&gt;
    ///               &lt;/xs:complexType&gt;
    ///             &lt;/xs:element&gt;
    ///           &lt;/xs:sequence&gt;
    ///         &lt;/xs:complexType&gt;
    ///       &lt;/xs:element&gt;
    ///       &lt;xs:element name="objects"&gt;
    ///         &lt;xs:complexType&gt;
    ///           &lt;xs:sequence&gt;
    ///             &lt;xs:element ref="object" /&gt;
    ///           &lt;/xs:sequence&gt;
    ///         &lt;/xs:complexType&gt;
    ///       &lt;/xs:element&gt;
    ///       &lt;xs:element name="windows"&gt;
    ///         &lt;xs:complexType&gt;
    ///           &lt;xs:sequence&gt;
    ///             &lt;xs:element ref="window" /&gt;
    ///           &lt;/xs:sequence&gt;
    ///         &lt;/xs:complexType&gt;
    ///       &lt;/xs:element&gt;
    ///       &lt;xs:element name="thumbnails"&gt;
    ///         &lt;xs:complexType&gt;
    ///           &lt;xs:sequence&gt;
    ///             &lt;xs:element ref="thumbnail" /&gt;
    ///           &lt;/xs:sequence&gt;
    ///         &lt;/xs:complexType&gt;
    ///       &lt;/xs:element&gt;
    ///       &lt;xs:element name="external" minOccurs="0"&gt;
    ///         &lt;xs:complexType&gt;
    ///           &lt;xs:sequence&gt;
    ///             &lt;xs:element name="shapes"&gt;
    ///               &lt;xs:complexType&gt;
    ///                 &lt;xs:sequence&gt;
    ///                   &lt;xs:element name="shape"&gt;
    ///                     &lt;xs:complexType&gt;
    ///                       &lt;xs:attribute name="name" use="required" /&gt;
    ///                       &lt;xs:attribute name="type" use="required"&gt;
    ///                         &lt;xs:simpleType&gt;
    ///                           &lt;xs:restriction base="xs:token"&gt;
    ///                             &lt;xs:enumeration value="background" /&gt;
    ///                             &lt;xs:enumeration value="legend" /&gt;
    ///                           &lt;/xs:restriction&gt;
    ///                         &lt;/xs:simpleType&gt;
    ///                       &lt;/xs:attribute&gt;
    ///                     &lt;/xs:complexType&gt;
    ///                   &lt;/xs:element&gt;
    ///                 &lt;/xs:sequence&gt;
    ///               &lt;/xs:complexType&gt;
    ///             &lt;/xs:element&gt;
    ///           &lt;/xs:sequence&gt;
    ///         &lt;/xs:complexType&gt;
    ///       &lt;/xs:element&gt;
    ///     &lt;/xs:all&gt;
    ///     &lt;xs:attribute name="source-build" use="required" /&gt;
    ///     &lt;xs:attribute name="source-platform" use="required"&gt;
    ///       &lt;xs:simpleType&gt;
    ///         &lt;xs:restriction base="xs:token"&gt;
    ///           &lt;xs:enumeration value="mac" /&gt;
    ///           &lt;xs:enumeration value="win" /&gt;
    ///         &lt;/xs:restriction&gt;
    ///       &lt;/xs:simpleType&gt;
    ///     &lt;/xs:attribute&gt;
    ///     &lt;xs:attribute name="version" use="required" /&gt;
    ///     &lt;xs:attribute name="xmlns:user" use="required" /&gt;
    ///   &lt;/xs:complexType&gt;
    /// &lt;/xs:element&gt;
    ///</code>
    ///</summary>
    public partial class Workbook : global::Xml.Schema.Linq.XTypedElement, global::Xml.Schema.Linq.IXMetaData, global::System.IDisposable, IStyleLocalTypeContainer<StylesheetStyle>, ISeldavexFileRootElement
    {
        
        /// <summary>
        ///<para>The following schema fragment specifies the expected content contained within this class.</para>
        ///<code>
        /// &lt;xs:element name="actions" xmlns:xs="http://www.w3.org/2001/XMLSchema"&gt;
        ///   &lt;xs:complexType&gt;
        ///     &lt;xs:sequence&gt;
        ///       &lt;xs:element minOccurs="0" maxOccurs="unbounded" name="action"&gt;
        ///         &lt;xs:complexType&gt;
        ///           &lt;xs:all&gt;
        ///             &lt;xs:element minOccurs="0" name="activation"&gt;
        ///               &lt;xs:complexType&gt;
        ///                 &lt;xs:sequence&gt;
        ///                   &lt;xs:element minOccurs="0" maxOccurs="unbounded" name="condition"&gt;
        ///                     &lt;xs:complexType&gt;
        ///                       &lt;xs:sequence&gt;
        ///                         &lt;xs:element maxOccurs="unbounded" name="field-caption" type="xs:string" /&gt;
        ///                       &lt;/xs:sequence&gt;
        ///                       &lt;xs:attribute name="operator" use="required"&gt;
        ///                         &lt;xs:simpleType&gt;
        ///                           &lt;xs:restriction base="xs:token"&gt;
        ///                             &lt;xs:enumeration value="$none" /&gt;
        ///                             &lt;xs:enumeration value="$at-least-one" /&gt;
        ///                             &lt;xs:enumeration value="$all" /&gt;
        ///                           &lt;/xs:restriction&gt;
        ///                         &lt;/xs:simpleType&gt;
        ///                       &lt;/xs:attribute&gt;
        ///                     &lt;/xs:complexType&gt;
        ///                   &lt;/xs:element&gt;
        ///                 &lt;/xs:sequence&gt;
        ///                 &lt;xs:attribute name="auto-clear" use="required"&gt;
        ///                   &lt;xs:simpleType&gt;
        ///                     &lt;xs:restriction base="xs:token"&gt;
        ///                       &lt;xs:enumeration value="true" /&gt;
        ///                       &lt;xs:enumeration value="false" /&gt;
        ///                     &lt;/xs:restriction&gt;
        ///                   &lt;/xs:simpleType&gt;
        ///                 &lt;/xs:attribute&gt;
        ///               &lt;/xs:complexType&gt;
        ///             &lt;/xs:element&gt;
        ///             &lt;xs:element minOccurs="0" name="source"&gt;
        ///               &lt;xs:complexType&gt;
        ///                 &lt;xs:attribute name="dashboard" use="required" /&gt;
        ///                 &lt;xs:attribute name="worksheet" use="required" /&gt;
        ///                 &lt;xs:attribute name="command" use="optional" /&gt;
        ///                 &lt;xs:attribute name="type" use="optional" /&gt;
        ///               &lt;/xs:complexType&gt;
        ///             &lt;/xs:element&gt;
        ///             &lt;xs:element name="link" minOccurs="0"&gt;
        ///               &lt;xs:complexType&gt;
        ///                 &lt;xs:all&gt;
        ///                   &lt;xs:element name="url-action-type"&gt;
        ///                     &lt;xs:complexType&gt;
        ///                       &lt;xs:sequence&gt;
        ///                         &lt;xs:element ref="format" /&gt;
        ///                         &lt;xs:element minOccurs="0" name="modifier"&gt;
        ///                           &lt;xs:complexType&gt;
        ///                             &lt;xs:sequence&gt;
        ///                               &lt;xs:element maxOccurs="unbounded" name="modifier-field-captions" type="xs:string" /&gt;
        ///                             &lt;/xs:sequence&gt;
        ///                             &lt;xs:attribute name="behavior" use="required"&gt;
        ///                               &lt;xs:simpleType&gt;
        ///                                 &lt;xs:restriction base="xs:token"&gt;
        ///                                   &lt;xs:enumeration value="remove-url-params" /&gt;
        ///                                 &lt;/xs:restriction&gt;
        ///                               &lt;/xs:simpleType&gt;
        ///                             &lt;/xs:attribute&gt;
        ///                             &lt;xs:attribute name="padding" use="optional" /&gt;
        ///                             &lt;xs:attribute name="target-action-name" use="required" /&gt;
        ///                           &lt;/xs:complexType&gt;
        ///                         &lt;/xs:element&gt;
        ///                       &lt;/xs:sequence&gt;
        ///                     &lt;/xs:complexType&gt;
        ///                   &lt;/xs:element&gt;
        ///                   &lt;xs:element name="url-action-target"&gt;
        ///                     &lt;xs:complexType&gt;
        ///                       &lt;xs:sequence&gt;
        ///                         &lt;xs:element maxOccurs="unbounded" name="url-param" type="ActionLinkUrlParamLocalType" /&gt;
        ///                       &lt;/xs:sequence&gt;
        ///                       &lt;xs:attribute name="target-url" use="required" /&gt;
        ///                     &lt;/xs:complexType&gt;
        ///                   &lt;/xs:element&gt;
        ///                 &lt;/xs:all&gt;
        ///                 &lt;xs:attribute name="caption" use="required" /&gt;
        ///                 &lt;xs:attribute name="delimiter" use="required" /&gt;
        ///                 &lt;xs:attribute name="escape" use="required"&gt;
        ///                   &lt;xs:simpleType&gt;
        ///                     &lt;xs:restriction base="xs:token"&gt;
        ///                       &lt;xs:enumeration value="default" /&gt;
        ///                     &lt;/xs:restriction&gt;
        ///                   &lt;/xs:simpleType&gt;
        ///                 &lt;/xs:attribute&gt;
        ///                 &lt;xs:attribute name="expression" use="required" /&gt;
        ///                 &lt;xs:attribute name="include-null" use="required"&gt;
        ///                   &lt;xs:simpleType&gt;
        ///                     &lt;xs:restriction base="xs:token"&gt;
        ///                       &lt;xs:enumeration value="true" /&gt;
        ///                       &lt;xs:enumeration value="false" /&gt;
        ///                     &lt;/xs:restriction&gt;
        ///                   &lt;/xs:simpleType&gt;
        ///                 &lt;/xs:attribute&gt;
        ///                 &lt;xs:attribute name="multi-select" use="required"&gt;
        ///                   &lt;xs:simpleType&gt;
        ///                     &lt;xs:restriction base="xs:token"&gt;
        ///                       &lt;xs:enumeration value="true" /&gt;
        ///                       &lt;xs:enumeration value="false" /&gt;
        ///                     &lt;/xs:restriction&gt;
        ///                   &lt;/xs:simpleType&gt;
        ///                 &lt;/xs:attribute&gt;
        ///                 &lt;xs:attribute name="url-escape" use="required"&gt;
        ///                   &lt;xs:simpleType&gt;
        ///                     &lt;xs:restriction base="xs:token"&gt;
        ///                       &lt;xs:enumeration value="true" /&gt;
        ///                       &lt;xs:enumeration value="false" /&gt;
        ///                     &lt;/xs:restriction&gt;
        ///                   &lt;/xs:simpleType&gt;
        ///                 &lt;/xs:attribute&gt;
        ///               &lt;/xs:complexType&gt;
        ///             &lt;/xs:element&gt;
        ///             &lt;xs:element name="command"&gt;
        ///               &lt;xs:complexType&gt;
        ///                 &lt;xs:sequence&gt;
        ///                   &lt;xs:element minOccurs="0" maxOccurs="unbounded" name="command-param" type="ActionConfigParamLocalType" /&gt;
        ///                 &lt;/xs:sequence&gt;
        ///                 &lt;xs:attribute name="target-worksheet" use="required" /&gt;
        ///                 &lt;xs:attribute name="config" use="optional" /&gt;
        ///               &lt;/xs:complexType&gt;
        ///             &lt;/xs:element&gt;
        ///           &lt;/xs:all&gt;
        ///           &lt;xs:attribute name="caption" use="required" /&gt;
        ///           &lt;xs:attribute name="enabled" use="required"&gt;
        ///             &lt;xs:simpleType&gt;
        ///               &lt;xs:restriction base="xs:token"&gt;
        ///                 &lt;xs:enumeration value="true" /&gt;
        ///                 &lt;xs:enumeration value="false" /&gt;
        ///               &lt;/xs:restriction&gt;
        ///             &lt;/xs:simpleType&gt;
        ///           &lt;/xs:attribute&gt;
        ///           &lt;xs:attribute name="name" use="required" /&gt;
        ///         &lt;/xs:complexType&gt;
        ///       &lt;/xs:element&gt;
        ///     &lt;/xs:sequence&gt;
        ///   &lt;/xs:complexType&gt;
        /// &lt;/xs:element&gt;
        ///</code>
        ///</summary>
        public partial class ActionsLocalType : global::Xml.Schema.Linq.XTypedElement, global::Xml.Schema.Linq.IXMetaData
        {
            
            /// <summary>
            ///<para>The following schema fragment specifies the expected content contained within this class.</para>
            ///<code>
            /// &lt;xs:element name="action" xmlns:xs="http://www.w3.org/2001/XMLSchema"&gt;
            ///   &lt;xs:complexType&gt;
            ///     &lt;xs:all&gt;
            ///       &lt;xs:element minOccurs="0" name="activation"&gt;
            ///         &lt;xs:complexType&gt;
            ///           &lt;xs:sequence&gt;
            ///             &lt;xs:element minOccurs="0" maxOccurs="unbounded" name="condition"&gt;
            ///               &lt;xs:complexType&gt;
            ///                 &lt;xs:sequence&gt;
            ///                   &lt;xs:element maxOccurs="unbounded" name="field-caption" type="xs:string" /&gt;
            ///                 &lt;/xs:sequence&gt;
            ///                 &lt;xs:attribute name="operator" use="required"&gt;
            ///                   &lt;xs:simpleType&gt;
            ///                     &lt;xs:restriction base="xs:token"&gt;
            ///                       &lt;xs:enumeration value="$none" /&gt;
            ///                       &lt;xs:enumeration value="$at-least-one" /&gt;
            ///                       &lt;xs:enumeration value="$all" /&gt;
            ///                     &lt;/xs:restriction&gt;
            ///                   &lt;/xs:simpleType&gt;
            ///                 &lt;/xs:attribute&gt;
            ///               &lt;/xs:complexType&gt;
            ///             &lt;/xs:element&gt;
            ///           &lt;/xs:sequence&gt;
            ///           &lt;xs:attribute name="auto-clear" use="required"&gt;
            ///             &lt;xs:simpleType&gt;
            ///               &lt;xs:restriction base="xs:token"&gt;
            ///                 &lt;xs:enumeration value="true" /&gt;
            ///                 &lt;xs:enumeration value="false" /&gt;
            ///               &lt;/xs:restriction&gt;
            ///             &lt;/xs:simpleType&gt;
            ///           &lt;/xs:attribute&gt;
            ///         &lt;/xs:complexType&gt;
            ///       &lt;/xs:element&gt;
            ///       &lt;xs:element minOccurs="0" name="source"&gt;
            ///         &lt;xs:complexType&gt;
            ///           &lt;xs:attribute name="dashboard" use="required" /&gt;
            ///           &lt;xs:attribute name="worksheet" use="required" /&gt;
            ///           &lt;xs:attribute name="command" use="optional" /&gt;
            ///           &lt;xs:attribute name="type" use="optional" /&gt;
            ///         &lt;/xs:complexType&gt;
            ///       &lt;/xs:element&gt;
            ///       &lt;xs:element name="link" minOccurs="0"&gt;
            ///         &lt;xs:complexType&gt;
            ///           &lt;xs:all&gt;
            ///             &lt;xs:element name="url-action-type"&gt;
            ///               &lt;xs:complexType&gt;
            ///                 &lt;xs:sequence&gt;
            ///                   &lt;xs:element ref="format" /&gt;
            ///                   &lt;xs:element minOccurs="0" name="modifier"&gt;
            ///                     &lt;xs:complexType&gt;
            ///                       &lt;xs:sequence&gt;
            ///                         &lt;xs:element maxOccurs="unbounded" name="modifier-field-captions" type="xs:string" /&gt;
            ///                       &lt;/xs:sequence&gt;
            ///                       &lt;xs:attribute name="behavior" use="required"&gt;
            ///                         &lt;xs:simpleType&gt;
            ///                           &lt;xs:restriction base="xs:token"&gt;
            ///                             &lt;xs:enumeration value="remove-url-params" /&gt;
            ///                           &lt;/xs:restriction&gt;
            ///                         &lt;/xs:simpleType&gt;
            ///                       &lt;/xs:attribute&gt;
            ///                       &lt;xs:attribute name="padding" use="optional" /&gt;
            ///                       &lt;xs:attribute name="target-action-name" use="required" /&gt;
            ///                     &lt;/xs:complexType&gt;
            ///                   &lt;/xs:element&gt;
            ///                 &lt;/xs:sequence&gt;
            ///               &lt;/xs:complexType&gt;
            ///             &lt;/xs:element&gt;
            ///             &lt;xs:element name="url-action-target"&gt;
            ///               &lt;xs:complexType&gt;
            ///                 &lt;xs:sequence&gt;
            ///                   &lt;xs:element maxOccurs="unbounded" name="url-param" type="ActionLinkUrlParamLocalType" /&gt;
            ///                 &lt;/xs:sequence&gt;
            ///                 &lt;xs:attribute name="target-url" use="required" /&gt;
            ///               &lt;/xs:complexType&gt;
            ///             &lt;/xs:element&gt;
            ///           &lt;/xs:all&gt;
            ///           &lt;xs:attribute name="caption" use="required" /&gt;
            ///           &lt;xs:attribute name="delimiter" use="required" /&gt;
            ///           &lt;xs:attribute name="escape" use="required"&gt;
            ///             &lt;xs:simpleType&gt;
            ///               &lt;xs:restriction base="xs:token"&gt;
            ///                 &lt;xs:enumeration value="default" /&gt;
            ///               &lt;/xs:restriction&gt;
            ///             &lt;/xs:simpleType&gt;
            ///           &lt;/xs:attribute&gt;
            ///           &lt;xs:attribute name="expression" use="required" /&gt;
            ///           &lt;xs:attribute name="include-null" use="required"&gt;
            ///             &lt;xs:simpleType&gt;
            ///               &lt;xs:restriction base="xs:token"&gt;
            ///                 &lt;xs:enumeration value="true" /&gt;
            ///                 &lt;xs:enumeration value="false" /&gt;
            ///               &lt;/xs:restriction&gt;
            ///             &lt;/xs:simpleType&gt;
            ///           &lt;/xs:attribute&gt;
            ///           &lt;xs:attribute name="multi-select" use="required"&gt;
            ///             &lt;xs:simpleType&gt;
            ///               &lt;xs:restriction base="xs:token"&gt;
            ///                 &lt;xs:enumeration value="true" /&gt;
            ///                 &lt;xs:enumeration value="false" /&gt;
            ///               &lt;/xs:restriction&gt;
            ///             &lt;/xs:simpleType&gt;
            ///           &lt;/xs:attribute&gt;
            ///           &lt;xs:attribute name="url-escape" use="required"&gt;
            ///             &lt;xs:simpleType&gt;
            ///               &lt;xs:restriction base="xs:token"&gt;
            ///                 &lt;xs:enumeration value="true" /&gt;
            ///                 &lt;xs:enumeration value="false" /&gt;
            ///               &lt;/xs:restriction&gt;
            ///             &lt;/xs:simpleType&gt;
            ///           &lt;/xs:attribute&gt;
            ///         &lt;/xs:complexType&gt;
            ///       &lt;/xs:element&gt;
            ///       &lt;xs:element name="command"&gt;
            ///         &lt;xs:complexType&gt;
            ///           &lt;xs:sequence&gt;
            ///             &lt;xs:element minOccurs="0" maxOccurs="unbounded" name="command-param" type="ActionConfigParamLocalType" /&gt;
            ///           &lt;/xs:sequence&gt;
            ///           &lt;xs:attribute name="target-worksheet" use="required" /&gt;
            ///           &lt;xs:attribute name="config" use="optional" /&gt;
            ///         &lt;/xs:complexType&gt;
            ///       &lt;/xs:element&gt;
            ///     &lt;/xs:all&gt;
            ///     &lt;xs:attribute name="caption" use="required" /&gt;
            ///     &lt;xs:attribute name="enabled" use="required"&gt;
            ///       &lt;xs:simpleType&gt;
            ///         &lt;xs:restriction base="xs:token"&gt;
            ///           &lt;xs:enumeration value="true" /&gt;
            ///           &lt;xs:enumeration value="false" /&gt;
            ///         &lt;/xs:restriction&gt;
            ///       &lt;/xs:simpleType&gt;
            ///     &lt;/xs:attribute&gt;
            ///     &lt;xs:attribute name="name" use="required" /&gt;
            ///   &lt;/xs:complexType&gt;
            /// &lt;/xs:element&gt;
            ///</code>
            ///</summary>
            public partial class ActionLocalType : global::Xml.Schema.Linq.XTypedElement, global::Xml.Schema.Linq.IXMetaData
            {
                /// <summary>
                /// Cache for the wrapper over this element's "activation" children. It starts null
                /// and is filled by the first read of Activation or by a non-null assignment. It
                /// goes back to null only when Activation is set to null, and that setter first
                /// clears it.
                /// </summary>
                [global::System.Diagnostics.DebuggerBrowsableAttribute(global::System.Diagnostics.DebuggerBrowsableState.Never)]
                private Seldavex.PowerTools.Workbook.Physical.FeatureFlag.XFeatureFlagTypedElementList<ActionListActionActivationGActivation> _activationElements;
                
                /// <summary>
                /// Cache for the wrapper over the "source" children, with the same lifecycle as the
                /// activation cache: created lazily by the Source getter or setter, and cleared
                /// then nulled when Source is assigned null.
                /// </summary>
                [global::System.Diagnostics.DebuggerBrowsableAttribute(global::System.Diagnostics.DebuggerBrowsableState.Never)]
                private Seldavex.PowerTools.Workbook.Physical.FeatureFlag.XFeatureFlagTypedElementList<ActionListActionSourceGSource> _sourceElements;
                
                /// <summary>
                /// Holds the wrapper whose items are LinkLocalType, the nested class further down,
                /// so each "link" child is read as a typed object with its own properties rather
                /// than a bare XElement.
                /// </summary>
                [global::System.Diagnostics.DebuggerBrowsableAttribute(global::System.Diagnostics.DebuggerBrowsableState.Never)]
                private Seldavex.PowerTools.Workbook.Physical.FeatureFlag.XFeatureFlagTypedElementList<LinkLocalType> _linkElements;
                
                /// <summary>
                /// Wrapper cache for the "command" children, typed as CommandLocalType, and handled
                /// exactly like the other three element caches above.
                /// </summary>
                [global::System.Diagnostics.DebuggerBrowsableAttribute(global::System.Diagnostics.DebuggerBrowsableState.Never)]
                private Seldavex.PowerTools.Workbook.Physical.FeatureFlag.XFeatureFlagTypedElementList<CommandLocalType> _commandElements;
                
                /// <summary>
                /// The "caption" attribute is held in a list wrapper of strings rather than a plain
                /// string field. The Caption property hands out this wrapper itself, so callers
                /// work with the list and not with a single value.
                /// </summary>
                [global::System.Diagnostics.DebuggerBrowsableAttribute(global::System.Diagnostics.DebuggerBrowsableState.Never)]
                private Seldavex.PowerTools.Workbook.Physical.FeatureFlag.XFeatureFlagTypedAttributeList<string> _captionAttributes;
                
                /// <summary>
                /// Backing list for the "enabled" attribute, typed as nullable bool. The getter
                /// builds it with XmlTypeCode.Boolean, which is how the wrapper is told to treat
                /// the attribute text as a boolean rather than as a string.
                /// </summary>
                [global::System.Diagnostics.DebuggerBrowsableAttribute(global::System.Diagnostics.DebuggerBrowsableState.Never)]
                private Seldavex.PowerTools.Workbook.Physical.FeatureFlag.XFeatureFlagTypedAttributeList<global::System.Nullable<bool>> _enabledAttributes;
                
                /// <summary>
                /// String list wrapper for the "name" attribute, built against XmlTypeCode.String
                /// and created lazily by the Name property in the same way as the caption list.
                /// </summary>
                [global::System.Diagnostics.DebuggerBrowsableAttribute(global::System.Diagnostics.DebuggerBrowsableState.Never)]
                private Seldavex.PowerTools.Workbook.Physical.FeatureFlag.XFeatureFlagTypedAttributeList<string> _nameAttributes;
                
                /// <summary>
                /// Shared by every ActionLocalType instance because it is static. It is created and
                /// filled exactly once in the static constructor and is then returned unchanged
                /// through IXMetaData.LocalElementsDictionary. Any change made through that
                /// property is therefore seen by all instances.
                /// </summary>
                [global::System.Diagnostics.DebuggerBrowsableAttribute(global::System.Diagnostics.DebuggerBrowsableState.Never)]
                private static global::System.Collections.Generic.Dictionary<global::System.Xml.Linq.XName, global::System.Type> localElementDictionary;
                
                /// <summary>
                /// Static content model built once in the static constructor and returned by
                /// GetContentModel. It lists the four child names in the same order that the
                /// instance constructor registers them.
                /// </summary>
                [global::System.Diagnostics.DebuggerBrowsableAttribute(global::System.Diagnostics.DebuggerBrowsableState.Never)]
                private static global::Xml.Schema.Linq.ContentModelEntity contentModel;
                
                /// <summary>
                /// Lets an XElement be cast straight to this type, as in (ActionLocalType)element.
                /// The work is handed to XTypedServices.ToXTypedElement together with the shared
                /// type manager, so this class keeps no conversion logic of its own.
                /// </summary>
                public static explicit operator ActionLocalType(global::System.Xml.Linq.XElement xe)
                {
                    return global::Xml.Schema.Linq.XTypedServices.ToXTypedElement<ActionLocalType>(xe, LinqToXsdTypeManager.Instance);
                }
                
                /// <summary>
                /// Runs once, before the first instance is created or a static member is used. Both
                /// static fields are set here, so the metadata members never see them unset.
                /// </summary>
                static ActionLocalType()
                {
                    // The dictionary has to exist before the next call, because
                    // BuildElementDictionary adds to this field and would throw a
                    // NullReferenceException on a null reference.
                    localElementDictionary = new global::System.Collections.Generic.Dictionary<global::System.Xml.Linq.XName, global::System.Type>();
                    // Fills the dictionary with the four child names. Calling it a second time
                    // would throw, because Dictionary.Add rejects keys that are already present,
                    // and this static constructor is the only place it is called.
                    BuildElementDictionary();
                    // An unordered model is used to match the schema's xs:all group, in which
                    // activation, source, link and command may appear in any order. Each item
                    // passes the same false flag, so no child is marked differently from the
                    // others. When a child is added, it must also be added here as well as in the
                    // dictionary and the constructor.
                    contentModel = new UnorderedSequenceContentModelEntity(
                                new UnorderedSequenceItemContentModelEntity[] {
                                    new UnorderedSequenceItemContentModelEntity(global::System.Xml.Linq.XName.Get("activation", ""), false),
                                    new UnorderedSequenceItemContentModelEntity(global::System.Xml.Linq.XName.Get("source", ""), false),
                                    new UnorderedSequenceItemContentModelEntity(global::System.Xml.Linq.XName.Get("link", ""), false),
                                    new UnorderedSequenceItemContentModelEntity(global::System.Xml.Linq.XName.Get("command", ""), false)});
                }
                
                /// <summary>
                /// Each new instance records a fixed index for every child name: activation 0,
                /// source 1, link 2, command 3. The indices follow the order of the schema's xs:all
                /// group and of the content model entries, and keeping all three lists in step
                /// matters when a child is added or renamed.
                /// </summary>
                public ActionLocalType()
                {
                    // Names are built with an empty namespace, as they are everywhere in this
                    // class. An "activation" element in any other namespace therefore does not
                    // match this registration.
                    RegisterChildElementOrder(global::System.Xml.Linq.XName.Get("activation", ""), 0);
                    RegisterChildElementOrder(global::System.Xml.Linq.XName.Get("source", ""), 1);
                    RegisterChildElementOrder(global::System.Xml.Linq.XName.Get("link", ""), 2);
                    RegisterChildElementOrder(global::System.Xml.Linq.XName.Get("command", ""), 3);
                }
                
                /// <summary>
                /// Typed view of the "activation" children. Reading it never returns null: the
                /// first read creates a wrapper bound to this element and the name "activation",
                /// and later reads return that same object. Two reads in a row give the identical
                /// instance, so a caller can keep the list and see later changes through it.
                /// </summary>
                public global::System.Collections.Generic.IList<ActionListActionActivationGActivation> Activation
                {
                    get
                    {
                        if ((this._activationElements == null))
                        {
                            // Lazy creation: the wrapper gets this element as its owner, the
                            // shared type manager and the child name, and it is made only when a
                            // caller first asks for it.
                            this._activationElements = new Seldavex.PowerTools.Workbook.Physical.FeatureFlag.XFeatureFlagTypedElementList<ActionListActionActivationGActivation>(this, LinqToXsdTypeManager.Instance, global::System.Xml.Linq.XName.Get("activation", ""));
                        }
                        return this._activationElements;
                    }
                    // Setting null clears the existing wrapper and then drops it, so the next read
                    // builds a new one. If the wrapper was never created, setting null does
                    // nothing at all. A non-null list is copied in through one of two paths,
                    // depending on whether the wrapper already exists.
                    set
                    {
                        if ((value == null))
                        {
                            if ((this._activationElements != null))
                            {
                                // Clear is called on the wrapper before the reference is thrown
                                // away, so the removal goes through the list bound to this
                                // element. Dropping the reference alone would leave whatever it
                                // holds untouched.
                                this._activationElements.Clear();
                                this._activationElements = null;
                            }
                        }
                        else
                        {
                            // When there is no wrapper yet, the static Initialize factory builds
                            // one already loaded with the items in value, instead of creating an
                            // empty list and then refilling it.
                            if ((this._activationElements == null))
                            {
                                this._activationElements = Seldavex.PowerTools.Workbook.Physical.FeatureFlag.XFeatureFlagTypedElementList<ActionListActionActivationGActivation>.Initialize(this, LinqToXsdTypeManager.Instance, value, global::System.Xml.Linq.XName.Get("activation", ""));
                            }
                            else
                            {
                                // When a wrapper already exists, XTypedServices.SetList loads the
                                // new items into it. The field keeps the same wrapper object, so a
                                // list that an earlier getter call handed out stays the live view.
                                global::Xml.Schema.Linq.XTypedServices.SetList(this._activationElements, value);
                            }
                        }
                    }
                }
                
                /// <summary>
                /// Typed view of the "source" children. It follows the Activation pattern step for
                /// step: lazy creation on read, clear and drop on null, Initialize when there is no
                /// wrapper yet, and SetList when there is one.
                /// </summary>
                public global::System.Collections.Generic.IList<ActionListActionSourceGSource> Source
                {
                    get
                    {
                        // The null test is the only guard before creating the wrapper. Two threads
                        // reading Source for the first time at the same moment could each build
                        // one, with the last write winning.
                        if ((this._sourceElements == null))
                        {
                            this._sourceElements = new Seldavex.PowerTools.Workbook.Physical.FeatureFlag.XFeatureFlagTypedElementList<ActionListActionSourceGSource>(this, LinqToXsdTypeManager.Instance, global::System.Xml.Linq.XName.Get("source", ""));
                        }
                        return this._sourceElements;
                    }
                    set
                    {
                        if ((value == null))
                        {
                            if ((this._sourceElements != null))
                            {
                                // As with Activation, the clear comes first so that the items go
                                // away through the bound wrapper. Only then is the field reset, so
                                // the getter creates a fresh wrapper on the next read.
                                this._sourceElements.Clear();
                                this._sourceElements = null;
                            }
                        }
                        else
                        {
                            if ((this._sourceElements == null))
                            {
                                this._sourceElements = Seldavex.PowerTools.Workbook.Physical.FeatureFlag.XFeatureFlagTypedElementList<ActionListActionSourceGSource>.Initialize(this, LinqToXsdTypeManager.Instance, value, global::System.Xml.Linq.XName.Get("source", ""));
                            }
                            else
                            {
                                global::Xml.Schema.Linq.XTypedServices.SetList(this._sourceElements, value);
                            }
                        }
                    }
                }
                
                /// <summary>
                /// List of "link" children as LinkLocalType objects. Each item gives access to
                /// url-action-type, url-action-target and the link attributes through the nested
                /// class below. Getter and setter behave exactly like Activation.
                /// </summary>
                public global::System.Collections.Generic.IList<LinkLocalType> Link
                {
                    get
                    {
                        if ((this._linkElements == null))
                        {
                            // The name passed here, "link", has to match the entry in
                            // BuildElementDictionary and the one registered at index 2 in the
                            // constructor, or the wrapper and the metadata would point at
                            // different children.
                            this._linkElements = new Seldavex.PowerTools.Workbook.Physical.FeatureFlag.XFeatureFlagTypedElementList<LinkLocalType>(this, LinqToXsdTypeManager.Instance, global::System.Xml.Linq.XName.Get("link", ""));
                        }
                        return this._linkElements;
                    }
                    set
                    {
                        if ((value == null))
                        {
                            if ((this._linkElements != null))
                            {
                                this._linkElements.Clear();
                                this._linkElements = null;
                            }
                        }
                        else
                        {
                            if ((this._linkElements == null))
                            {
                                // The first non-null assignment goes through Initialize with the
                                // caller's list. Later assignments fall through to SetList on the
                                // wrapper created here.
                                this._linkElements = Seldavex.PowerTools.Workbook.Physical.FeatureFlag.XFeatureFlagTypedElementList<LinkLocalType>.Initialize(this, LinqToXsdTypeManager.Instance, value, global::System.Xml.Linq.XName.Get("link", ""));
                            }
                            else
                            {
                                global::Xml.Schema.Linq.XTypedServices.SetList(this._linkElements, value);
                            }
                        }
                    }
                }
                
                /// <summary>
                /// List of "command" children typed as CommandLocalType, handled by the same
                /// lazy-wrapper and null-clears rules as the other three element properties.
                /// </summary>
                public global::System.Collections.Generic.IList<CommandLocalType> Command
                {
                    get
                    {
                        if ((this._commandElements == null))
                        {
                            this._commandElements = new Seldavex.PowerTools.Workbook.Physical.FeatureFlag.XFeatureFlagTypedElementList<CommandLocalType>(this, LinqToXsdTypeManager.Instance, global::System.Xml.Linq.XName.Get("command", ""));
                        }
                        return this._commandElements;
                    }
                    set
                    {
                        if ((value == null))
                        {
                            if ((this._commandElements != null))
                            {
                                this._commandElements.Clear();
                                this._commandElements = null;
                            }
                        }
                        else
                        {
                            if ((this._commandElements == null))
                            {
                                // Initialize receives the type manager as well as this element,
                                // the list and the name, just like the constructor call in the
                                // getter, so wrappers built by either path are set up with the
                                // same three inputs.
                                this._commandElements = Seldavex.PowerTools.Workbook.Physical.FeatureFlag.XFeatureFlagTypedElementList<CommandLocalType>.Initialize(this, LinqToXsdTypeManager.Instance, value, global::System.Xml.Linq.XName.Get("command", ""));
                            }
                            else
                            {
                                global::Xml.Schema.Linq.XTypedServices.SetList(this._commandElements, value);
                            }
                        }
                    }
                }
                
                /// <summary>
                /// Unlike the element properties, which are typed as IList, this returns the
                /// concrete attribute list type. Its constructor takes no type manager; it takes an
                /// XmlTypeCode instead, here String, so the "caption" text is read and written as
                /// plain strings.
                /// </summary>
                public Seldavex.PowerTools.Workbook.Physical.FeatureFlag.XFeatureFlagTypedAttributeList<string> Caption
                {
                    get
                    {
                        if ((this._captionAttributes == null))
                        {
                            // Built from this element, the attribute name "caption" in the empty
                            // namespace, and XmlTypeCode.String, the same three values that
                            // Initialize receives in the setter below.
                            this._captionAttributes = new Seldavex.PowerTools.Workbook.Physical.FeatureFlag.XFeatureFlagTypedAttributeList<string>(this, global::System.Xml.Linq.XName.Get("caption", ""), global::System.Xml.Schema.XmlTypeCode.String);
                        }
                        return this._captionAttributes;
                    }
                    set
                    {
                        // Null clears the caption wrapper and discards it, following the element
                        // properties. A later read creates a new empty wrapper instead of
                        // returning null.
                        if ((value == null))
                        {
                            if ((this._captionAttributes != null))
                            {
                                this._captionAttributes.Clear();
                                this._captionAttributes = null;
                            }
                        }
                        else
                        {
                            if ((this._captionAttributes == null))
                            {
                                this._captionAttributes = Seldavex.PowerTools.Workbook.Physical.FeatureFlag.XFeatureFlagTypedAttributeList<string>.Initialize(this, value, global::System.Xml.Linq.XName.Get("caption", ""), global::System.Xml.Schema.XmlTypeCode.String);
                            }
                            else
                            {
                                // Reuses the existing caption wrapper and refills it through
                                // XTypedServices.SetList, so callers holding the old reference see
                                // the new values.
                                global::Xml.Schema.Linq.XTypedServices.SetList(this._captionAttributes, value);
                            }
                        }
                    }
                }
                
                /// <summary>
                /// The "enabled" attribute as a list of nullable bool. The schema allows only
                /// "true" or "false", and XmlTypeCode.Boolean is passed to every constructor and
                /// Initialize call so the wrapper uses boolean typing. Getter and setter otherwise
                /// follow Caption.
                /// </summary>
                public Seldavex.PowerTools.Workbook.Physical.FeatureFlag.XFeatureFlagTypedAttributeList<global::System.Nullable<bool>> Enabled
                {
                    get
                    {
                        if ((this._enabledAttributes == null))
                        {
                            // XmlTypeCode.Boolean here, and not String as for caption and name, is
                            // the only thing that sets this wrapper's value typing. Changing the
                            // code without changing the generic argument would leave the two out
                            // of step.
                            this._enabledAttributes = new Seldavex.PowerTools.Workbook.Physical.FeatureFlag.XFeatureFlagTypedAttributeList<global::System.Nullable<bool>>(this, global::System.Xml.Linq.XName.Get("enabled", ""), global::System.Xml.Schema.XmlTypeCode.Boolean);
                        }
                        return this._enabledAttributes;
                    }
                    set
                    {
                        if ((value == null))
                        {
                            if ((this._enabledAttributes != null))
                            {
                                this._enabledAttributes.Clear();
                                this._enabledAttributes = null;
                            }
                        }
                        else
                        {
                            if ((this._enabledAttributes == null))
                            {
                                // The same Boolean type code is repeated in the Initialize call,
                                // so a wrapper created by the setter uses the same typing as one
                                // created by the getter.
                                this._enabledAttributes = Seldavex.PowerTools.Workbook.Physical.FeatureFlag.XFeatureFlagTypedAttributeList<global::System.Nullable<bool>>.Initialize(this, value, global::System.Xml.Linq.XName.Get("enabled", ""), global::System.Xml.Schema.XmlTypeCode.Boolean);
                            }
                            else
                            {
                                global::Xml.Schema.Linq.XTypedServices.SetList(this._enabledAttributes, value);
                            }
                        }
                    }
                }
                
                /// <summary>
                /// String list over the "name" attribute, the third required attribute of an action
                /// in the schema. It is built and replaced exactly like Caption.
                /// </summary>
                public Seldavex.PowerTools.Workbook.Physical.FeatureFlag.XFeatureFlagTypedAttributeList<string> Name
                {
                    get
                    {
                        if ((this._nameAttributes == null))
                        {
                            this._nameAttributes = new Seldavex.PowerTools.Workbook.Physical.FeatureFlag.XFeatureFlagTypedAttributeList<string>(this, global::System.Xml.Linq.XName.Get("name", ""), global::System.Xml.Schema.XmlTypeCode.String);
                        }
                        return this._nameAttributes;
                    }
                    set
                    {
                        if ((value == null))
                        {
                            if ((this._nameAttributes != null))
                            {
                                this._nameAttributes.Clear();
                                this._nameAttributes = null;
                            }
                        }
                        else
                        {
                            if ((this._nameAttributes == null))
                            {
                                // The first assignment builds the name wrapper through Initialize
                                // with the caller's values. Later ones keep that wrapper and call
                                // SetList.
                                this._nameAttributes = Seldavex.PowerTools.Workbook.Physical.FeatureFlag.XFeatureFlagTypedAttributeList<string>.Initialize(this, value, global::System.Xml.Linq.XName.Get("name", ""), global::System.Xml.Schema.XmlTypeCode.String);
                            }
                            else
                            {
                                global::Xml.Schema.Linq.XTypedServices.SetList(this._nameAttributes, value);
                            }
                        }
                    }
                }
                
                /// <summary>
                /// Explicit IXMetaData member, so it can be reached only through an interface
                /// reference. It returns the static dictionary itself rather than a copy.
                /// </summary>
                [global::System.Diagnostics.DebuggerBrowsableAttribute(global::System.Diagnostics.DebuggerBrowsableState.Never)]
                global::System.Collections.Generic.Dictionary<global::System.Xml.Linq.XName, global::System.Type> global::Xml.Schema.Linq.IXMetaData.LocalElementsDictionary
                {
                    get
                    {
                        return localElementDictionary;
                    }
                }
                
                /// <summary>
                /// Fixed element name "action" with an empty namespace, matching the schema
                /// fragment above. It does not depend on the name of whatever XElement the instance
                /// happens to wrap.
                /// </summary>
                [global::System.Diagnostics.DebuggerBrowsableAttribute(global::System.Diagnostics.DebuggerBrowsableState.Never)]
                global::System.Xml.Linq.XName global::Xml.Schema.Linq.IXMetaData.SchemaName
                {
                    get
                    {
                        return global::System.Xml.Linq.XName.Get("action", "");
                    }
                }
                
                /// <summary>
                /// Reports that this class maps an XML Schema element declaration, not a named
                /// complex type; the value is the constant SchemaOrigin.Element.
                /// </summary>
                [global::System.Diagnostics.DebuggerBrowsableAttribute(global::System.Diagnostics.DebuggerBrowsableState.Never)]
                global::Xml.Schema.Linq.SchemaOrigin global::Xml.Schema.Linq.IXMetaData.TypeOrigin
                {
                    get
                    {
                        return global::Xml.Schema.Linq.SchemaOrigin.Element;
                    }
                }
                
                /// <summary>
                /// Every call returns the same LinqToXsdTypeManager.Instance, the object that the
                /// explicit cast and all the element-list wrappers also receive.
                /// </summary>
                [global::System.Diagnostics.DebuggerBrowsableAttribute(global::System.Diagnostics.DebuggerBrowsableState.Never)]
                global::Xml.Schema.Linq.ILinqToXsdTypeManager global::Xml.Schema.Linq.IXMetaData.TypeManager
                {
                    get
                    {
                        return LinqToXsdTypeManager.Instance;
                    }
                }
                
                /// <summary>
                /// The copy is made by XTypedServices.CloneXTypedElement. The result is declared as
                /// the base XTypedElement, so a caller has to cast it back to ActionLocalType.
                /// </summary>
                public override global::Xml.Schema.Linq.XTypedElement Clone()
                {
                    return global::Xml.Schema.Linq.XTypedServices.CloneXTypedElement(this);
                }
                
                /// <summary>
                /// The value for every key is the open generic IList&lt;&gt;, not the item type,
                /// which matches the fact that all four children are exposed as lists. Only the
                /// static constructor calls it, once, so the Add calls cannot meet a key that is
                /// already there.
                /// </summary>
                private static void BuildElementDictionary()
                {
                    // Keys use the same empty-namespace XName.Get form as the constructor and
                    // properties. A name spelled differently here than in the content model would
                    // leave that child without a metadata entry.
                    localElementDictionary.Add(global::System.Xml.Linq.XName.Get("activation", ""), typeof(global::System.Collections.Generic.IList<>));
                    localElementDictionary.Add(global::System.Xml.Linq.XName.Get("source", ""), typeof(global::System.Collections.Generic.IList<>));
                    localElementDictionary.Add(global::System.Xml.Linq.XName.Get("link", ""), typeof(global::System.Collections.Generic.IList<>));
                    localElementDictionary.Add(global::System.Xml.Linq.XName.Get("command", ""), typeof(global::System.Collections.Generic.IList<>));
                }
                
                /// <summary>
                /// Returns the model built in the static constructor; each call returns the same
                /// object, shared across instances.
                /// </summary>
                global::Xml.Schema.Linq.ContentModelEntity global::Xml.Schema.Linq.IXMetaData.GetContentModel()
                {
                    return contentModel;
                }
                
                /// <summary>
                ///<para>The following schema fragment specifies the expected content contained within this class.</para>
                ///<code>
                /// &lt;xs:element name="link" xmlns:xs="http://www.w3.org/2001/XMLSchema"&gt;
                ///   &lt;xs:complexType&gt;
                ///     &lt;xs:all&gt;
                ///       &lt;xs:element name="url-action-type"&gt;
                ///         &lt;xs:complexType&gt;
                ///           &lt;xs:sequence&gt;
                ///             &lt;xs:element ref="format" /&gt;
                ///             &lt;xs:element minOccurs="0" name="modifier"&gt;
                ///               &lt;xs:complexType&gt;
                ///                 &lt;xs:sequence&gt;
                ///                   &lt;xs:element maxOccurs="unbounded" name="modifier-field-captions" type="xs:string" /&gt;
                ///                 &lt;/xs:sequence&gt;
                ///                 &lt;xs:attribute name="behavior" use="required"&gt;
                ///                   &lt;xs:simpleType&gt;
                ///                     &lt;xs:restriction base="xs:token"&gt;
                ///                       &lt;xs:enumeration value="remove-url-params" /&gt;
                ///                     &lt;/xs:restriction&gt;
                ///                   &lt;/xs:simpleType&gt;
                ///                 &lt;/xs:attribute&gt;
                ///                 &lt;xs:attribute name="padding" use="optional" /&gt;
                ///                 &lt;xs:attribute name="target-action-name" use="required" /&gt;
                ///               &lt;/xs:complexType&gt;
                ///             &lt;/xs:element&gt;
                ///           &lt;/xs:sequence&gt;
                ///         &lt;/xs:complexType&gt;
                ///       &lt;/xs:element&gt;
                ///       &lt;xs:element name="url-action-target"&gt;
                ///         &lt;xs:complexType&gt;
                ///           &lt;xs:sequence&gt;
                ///             &lt;xs:element maxOccurs="unbounded" name="url-param" type="ActionLinkUrlParamLocalType" /&gt;
                ///           &lt;/xs:sequence&gt;
                ///           &lt;xs:attribute name="target-url" use="required" /&gt;
                ///         &lt;/xs:complexType&gt;
                ///       &lt;/xs:element&gt;
                ///     &lt;/xs:all&gt;
                ///     &lt;xs:attribute name="caption" use="required" /&gt;
                ///     &lt;xs:attribute name="delimiter" use="required" /&gt;
                ///     &lt;xs:attribute name="escape" use="required"&gt;
                ///       &lt;xs:simpleType&gt;
                ///         &lt;xs:restriction base="xs:token"&gt;
                ///           &lt;xs:enumeration value="default" /&gt;
                ///         &lt;/xs:restriction&gt;
                ///       &lt;/xs:simpleType&gt;
                ///     &lt;/xs:attribute&gt;
                ///     &lt;xs:attribute name="expression" use="required" /&gt;
                ///     &lt;xs:attribute name="include-null" use="required"&gt;
                ///       &lt;xs:simpleType&gt;
                ///         &lt;xs:restriction base="xs:token"&gt;
                ///           &lt;xs:enumeration value="true" /&gt;
                ///           &lt;xs:enumeration value="false" /&gt;
                ///         &lt;/xs:restriction&gt;
                ///       &lt;/xs:simpleType&gt;
                ///     &lt;/xs:attribute&gt;
                ///     &lt;xs:attribute name="multi-select" use="required"&gt;
                ///       &lt;xs:simpleType&gt;
                ///         &lt;xs:restriction base="xs:token"&gt;
                ///           &lt;xs:enumeration value="true" /&gt;
                ///           &lt;xs:enumeration value="false" /&gt;
                ///         &lt;/xs:restriction&gt;
                ///       &lt;/xs:simpleType&gt;
                ///     &lt;/xs:attribute&gt;
                ///     &lt;xs:attribute name="url-escape" use="required"&gt;
                ///       &lt;xs:simpleType&gt;
                ///         &lt;xs:restriction base="xs:token"&gt;
                ///           &lt;xs:enumeration value="true" /&gt;
                ///           &lt;xs:enumeration value="false" /&gt;
                ///         &lt;/xs:restriction&gt;
                ///       &lt;/xs:simpleType&gt;
                ///     &lt;/xs:attribute&gt;
                ///   &lt;/xs:complexType&gt;
                /// &lt;/xs:element&gt;
                ///</code>
                ///</summary>
                public partial class LinkLocalType : global::Xml.Schema.Linq.XTypedElement, global::Xml.Schema.Linq.IXMetaData
                {
                    /// <summary>
                    /// Cache for the "url-action-type" child wrapper, typed with the fully
                    /// qualified nested name UrlActionTypeLocalType. It is null until UrlActionType
                    /// is first read or set to a list.
                    /// </summary>
                    [global::System.Diagnostics.DebuggerBrowsableAttribute(global::System.Diagnostics.DebuggerBrowsableState.Never)]
                    private Seldavex.PowerTools.Workbook.Physical.FeatureFlag.XFeatureFlagTypedElementList<Workbook.ActionsLocalType.ActionLocalType.LinkLocalType.UrlActionTypeLocalType> _urlActionTypeElements;
                    
                    /// <summary>
                    /// Cache for the "url-action-target" wrapper, typed as UrlActionTargetLocalType
                    /// and managed by the UrlActionTarget property with the same null rules.
                    /// </summary>
                    [global::System.Diagnostics.DebuggerBrowsableAttribute(global::System.Diagnostics.DebuggerBrowsableState.Never)]
                    private Seldavex.PowerTools.Workbook.Physical.FeatureFlag.XFeatureFlagTypedElementList<Workbook.ActionsLocalType.ActionLocalType.LinkLocalType.UrlActionTargetLocalType> _urlActionTargetElements;
                    
                    /// <summary>
                    /// This class has its own caption list, separate from the one in
                    /// ActionLocalType, so the caption of a link and the caption of its enclosing
                    /// action are stored and changed independently.
                    /// </summary>
                    [global::System.Diagnostics.DebuggerBrowsableAttribute(global::System.Diagnostics.DebuggerBrowsableState.Never)]
                    private Seldavex.PowerTools.Workbook.Physical.FeatureFlag.XFeatureFlagTypedAttributeList<string> _captionAttributes;
                    
                    /// <summary>
                    /// String list for the "delimiter" attribute, created lazily by Delimiter.
                    /// </summary>
                    [global::System.Diagnostics.DebuggerBrowsableAttribute(global::System.Diagnostics.DebuggerBrowsableState.Never)]
                    private Seldavex.PowerTools.Workbook.Physical.FeatureFlag.XFeatureFlagTypedAttributeList<string> _delimiterAttributes;
                    
                    /// <summary>
                    /// Backing list for "escape". It is typed as string even though the schema
                    /// allows only "default", and nothing in this class checks the value.
                    /// </summary>
                    [global::System.Diagnostics.DebuggerBrowsableAttribute(global::System.Diagnostics.DebuggerBrowsableState.Never)]
                    private Seldavex.PowerTools.Workbook.Physical.FeatureFlag.XFeatureFlagTypedAttributeList<string> _escapeAttributes;
                    
                    /// <summary>
                    /// String list for the "expression" attribute, created lazily by Expression.
                    /// </summary>
                    [global::System.Diagnostics.DebuggerBrowsableAttribute(global::System.Diagnostics.DebuggerBrowsableState.Never)]
                    private Seldavex.PowerTools.Workbook.Physical.FeatureFlag.XFeatureFlagTypedAttributeList<string> _expressionAttributes;
                    
                    /// <summary>
                    /// Nullable bool list for "include-null", built with XmlTypeCode.Boolean by
                    /// IncludeNull.
                    /// </summary>
                    [global::System.Diagnostics.DebuggerBrowsableAttribute(global::System.Diagnostics.DebuggerBrowsableState.Never)]
                    private Seldavex.PowerTools.Workbook.Physical.FeatureFlag.XFeatureFlagTypedAttributeList<global::System.Nullable<bool>> _includeNullAttributes;
                    
                    /// <summary>
                    /// Nullable bool list for "multi-select", built with XmlTypeCode.Boolean by
                    /// MultiSelect.
                    /// </summary>
                    [global::System.Diagnostics.DebuggerBrowsableAttribute(global::System.Diagnostics.DebuggerBrowsableState.Never)]
                    private Seldavex.PowerTools.Workbook.Physical.FeatureFlag.XFeatureFlagTypedAttributeList<global::System.Nullable<bool>> _multiSelectAttributes;
                    
                    [global::System.Diagnostics.DebuggerBrowsableAttribute(global::System.Diagnostics.DebuggerBrowsableState.Never)]
                    private Seldavex.PowerTools.Workbook.Physical.FeatureFlag.XFeatureFlagTypedAttributeList<global::System.Nullable<bool>> _urlEscapeAttributes;
                    
                    /// <summary>
                    /// Separate from ActionLocalType's dictionary because each nested class
                    /// declares its own static field. This one holds only the link's two child
                    /// names, filled in the static constructor below.
                    /// </summary>
                    [global::System.Diagnostics.DebuggerBrowsableAttribute(global::System.Diagnostics.DebuggerBrowsableState.Never)]
                    private static global::System.Collections.Generic.Dictionary<global::System.Xml.Linq.XName, global::System.Type> localElementDictionary;
                    
                    /// <summary>
                    /// Static model for a link's children, built once with two unordered entries.
                    /// </summary>
                    [global::System.Diagnostics.DebuggerBrowsableAttribute(global::System.Diagnostics.DebuggerBrowsableState.Never)]
                    private static global::Xml.Schema.Linq.ContentModelEntity contentModel;
                    
                    /// <summary>
                    /// Casts an XElement to LinkLocalType through XTypedServices.ToXTypedElement
                    /// and the shared type manager, the same way the action cast does.
                    /// </summary>
                    public static explicit operator LinkLocalType(global::System.Xml.Linq.XElement xe)
                    {
                        return global::Xml.Schema.Linq.XTypedServices.ToXTypedElement<LinkLocalType>(xe, LinqToXsdTypeManager.Instance);
                    }
                    
                    /// <summary>
                    /// Creates the dictionary, fills it, and then builds the content model, in the
                    /// same order as the action's static constructor, since the fill step needs the
                    /// dictionary to exist.
                    /// </summary>
                    static LinkLocalType()
                    {
                        localElementDictionary = new global::System.Collections.Generic.Dictionary<global::System.Xml.Linq.XName, global::System.Type>();
                        BuildElementDictionary();
                        // The two entries mirror the schema's xs:all group for link, so
                        // url-action-type and url-action-target may appear in either order. Both
                        // pass false, like the action entries.
                        contentModel = new UnorderedSequenceContentModelEntity(
                                    new UnorderedSequenceItemContentModelEntity[] {
                                        new UnorderedSequenceItemContentModelEntity(global::System.Xml.Linq.XName.Get("url-action-type", ""), false),
                                        new UnorderedSequenceItemContentModelEntity(global::System.Xml.Linq.XName.Get("url-action-target", ""), false)});
                    }
                    
                    /// <summary>
                    /// Registers url-action-type at index 0 and url-action-target at index 1, the
                    /// same order as the content model entries just above.
                    /// </summary>
                    public LinkLocalType()
                    {
                        RegisterChildElementOrder(global::System.Xml.Linq.XName.Get("url-action-type", ""), 0);
                        RegisterChildElementOrder(global::System.Xml.Linq.XName.Get("url-action-target", ""), 1);
                    }
                    
                    /// <summary>
                    /// Typed list of "url-action-type" children. The first read binds a wrapper to
                    /// this link element. Null clears and drops it. A list either initializes the
                    /// wrapper or is copied into it with SetList.
                    /// </summary>
                    public global::System.Collections.Generic.IList<Workbook.ActionsLocalType.ActionLocalType.LinkLocalType.UrlActionTypeLocalType> UrlActionType
                    {
                        get
                        {
                            if ((this._urlActionTypeElements == null))
                            {
                                // The name "url-action-type" is hyphenated in XML, and the
                                // property name UrlActionType differs from it. The string here is
                                // what actually selects the children.
                                this._urlActionTypeElements = new Seldavex.PowerTools.Workbook.Physical.FeatureFlag.XFeatureFlagTypedElementList<Workbook.ActionsLocalType.ActionLocalType.LinkLocalType.UrlActionTypeLocalType>(this, LinqToXsdTypeManager.Instance, global::System.Xml.Linq.XName.Get("url-action-type", ""));
                            }
                            return this._urlActionTypeElements;
                        }
                        set
                        {
                            if ((value == null))
                            {
                                if ((this._urlActionTypeElements != null))
                                {
                                    this._urlActionTypeElements.Clear();
                                    this._urlActionTypeElements = null;
                                }
                            }
                            else
                            {
                                if ((this._urlActionTypeElements == null))
                                {
                                    this._urlActionTypeElements = Seldavex.PowerTools.Workbook.Physical.FeatureFlag.XFeatureFlagTypedElementList<Workbook.ActionsLocalType.ActionLocalType.LinkLocalType.UrlActionTypeLocalType>.Initialize(this, LinqToXsdTypeManager.Instance, value, global::System.Xml.Linq.XName.Get("url-action-type", ""));
                                }
                                else
                                {
                                    // SetList keeps the wrapper object stable, so code that read
                                    // UrlActionType before an assignment still sees the children
                                    // that the assignment put in.
                                    global::Xml.Schema.Linq.XTypedServices.SetList(this._urlActionTypeElements, value);
                                }
                            }
                        }
                    }
                    
                    /// <summary>
                    /// Typed list of "url-action-target" children, with the same lifecycle as
                    /// UrlActionType: lazy creation, null clears and drops, and Initialize or
                    /// SetList on assignment.
                    /// </summary>
                    public global::System.Collections.Generic.IList<Workbook.ActionsLocalType.ActionLocalType.LinkLocalType.UrlActionTargetLocalType> UrlActionTarget
                    {
                        get
                        {
                            if ((this._urlActionTargetElements == null))
                            {
                                this._urlActionTargetElements = new Seldavex.PowerTools.Workbook.Physical.FeatureFlag.XFeatureFlagTypedElementList<Workbook.ActionsLocalType.ActionLocalType.LinkLocalType.UrlActionTargetLocalType>(this, LinqToXsdTypeManager.Instance, global::System.Xml.Linq.XName.Get("url-action-target", ""));
                            }
                            return this._urlActionTargetElements;
                        }
                        set
                        {
                            if ((value == null))
                            {
                                if ((this._urlActionTargetElements != null))
                                {
                                    // Clearing before the field is nulled sends the removal
                                    // through the wrapper bound to this link, rather than just
                                    // dropping the reference.
                                    this._urlActionTargetElements.Clear();
                                    this._urlActionTargetElements = null;
                                }
                            }
                            else
                            {
                                if ((this._urlActionTargetElements == null))
                                {
                                    this._urlActionTargetElements = Seldavex.PowerTools.Workbook.Physical.FeatureFlag.XFeatureFlagTypedElementList<Workbook.ActionsLocalType.ActionLocalType.LinkLocalType.UrlActionTargetLocalType>.Initialize(this, LinqToXsdTypeManager.Instance, value, global::System.Xml.Linq.XName.Get("url-action-target", ""));
                                }
                                else
                                {
                                    global::Xml.Schema.Linq.XTypedServices.SetList(this._urlActionTargetElements, value);
                                }
                            }
                        }
                    }
                    
                    /// <summary>
                    /// The caption of the link itself, a string list built on the "caption"
                    /// attribute of this link element, not of the enclosing action.
                    /// </summary>
                    public Seldavex.PowerTools.Workbook.Physical.FeatureFlag.XFeatureFlagTypedAttributeList<string> Caption
                    {
                        get
                        {
                            if ((this._captionAttributes == null))
                            {
                                this._captionAttributes = new Seldavex.PowerTools.Workbook.Physical.FeatureFlag.XFeatureFlagTypedAttributeList<string>(this, global::System.Xml.Linq.XName.Get("caption", ""), global::System.Xml.Schema.XmlTypeCode.String);
                            }
                            return this._captionAttributes;
                        }
                        set
                        {
                            if ((value == null))
                            {
                                if ((this._captionAttributes != null))
                                {
                                    this._captionAttributes.Clear();
                                    this._captionAttributes = null;
                                }
                            }
                            else
                            {
                                if ((this._captionAttributes == null))
                                {
                                    // The first non-null assignment builds the wrapper through
                                    // Initialize with XmlTypeCode.String, the same settings as the
                                    // getter.
                                    this._captionAttributes = Seldavex.PowerTools.Workbook.Physical.FeatureFlag.XFeatureFlagTypedAttributeList<string>.Initialize(this, value, global::System.Xml.Linq.XName.Get("caption", ""), global::System.Xml.Schema.XmlTypeCode.String);
                                }
                                else
                                {
                                    global::Xml.Schema.Linq.XTypedServices.SetList(this._captionAttributes, value);
                                }
                            }
                        }
                    }
                    
                    /// <summary>
                    /// String list over the link's "delimiter" attribute, created lazily and
                    /// handled by the same null and reuse rules as Caption.
                    /// </summary>
                    public Seldavex.PowerTools.Workbook.Physical.FeatureFlag.XFeatureFlagTypedAttributeList<string> Delimiter
                    {
                        get
                        {
                            if ((this._delimiterAttributes == null))
                            {
                                this._delimiterAttributes = new Seldavex.PowerTools.Workbook.Physical.FeatureFlag.XFeatureFlagTypedAttributeList<string>(this, global::System.Xml.Linq.XName.Get("delimiter", ""), global::System.Xml.Schema.XmlTypeCode.String);
                            }
                            return this._delimiterAttributes;
                        }
                        set
                        {
                            if ((value == null))
                            {
                                if ((this._delimiterAttributes != null))
                                {
                                    this._delimiterAttributes.Clear();
                                    this._delimiterAttributes = null;
                                }
                            }
                            else
                            {
                                if ((this._delimiterAttributes == null))
                                {
                                    this._delimiterAttributes = Seldavex.PowerTools.Workbook.Physical.FeatureFlag.XFeatureFlagTypedAttributeList<string>.Initialize(this, value, global::System.Xml.Linq.XName.Get("delimiter", ""), global::System.Xml.Schema.XmlTypeCode.String);
                                }
                                else
                                {
                                    global::Xml.Schema.Linq.XTypedServices.SetList(this._delimiterAttributes, value);
                                }
                            }
                        }
                    }
                    
                    /// <summary>
                    /// "escape" is exposed as plain strings through XmlTypeCode.String, so a value
                    /// other than the schema's single allowed "default" can be written without any
                    /// check in this property.
                    /// </summary>
                    public Seldavex.PowerTools.Workbook.Physical.FeatureFlag.XFeatureFlagTypedAttributeList<string> Escape
                    {
                        get
                        {
                            if ((this._escapeAttributes == null))
                            {
                                this._escapeAttributes = new Seldavex.PowerTools.Workbook.Physical.FeatureFlag.XFeatureFlagTypedAttributeList<string>(this, global::System.Xml.Linq.XName.Get("escape", ""), global::System.Xml.Schema.XmlTypeCode.String);
                            }
                            return this._escapeAttributes;
                        }
                        set
                        {
                            if ((value == null))
                            {
                                if ((this._escapeAttributes != null))
                                {
                                    this._escapeAttributes.Clear();
                                    this._escapeAttributes = null;
                                }
                            }
                            else
                            {
                                if ((this._escapeAttributes == null))
                                {
                                    this._escapeAttributes = Seldavex.PowerTools.Workbook.Physical.FeatureFlag.XFeatureFlagTypedAttributeList<string>.Initialize(this, value, global::System.Xml.Linq.XName.Get("escape", ""), global::System.Xml.Schema.XmlTypeCode.String);
                                }
                                else
                                {
                                    global::Xml.Schema.Linq.XTypedServices.SetList(this._escapeAttributes, value);
                                }
                            }
                        }
                    }
                    
                    /// <summary>
                    /// String list over the "expression" attribute. It follows Caption: lazy
                    /// creation, null clears and drops, and Initialize or SetList on assignment.
                    /// </summary>
                    public Seldavex.PowerTools.Workbook.Physical.FeatureFlag.XFeatureFlagTypedAttributeList<string> Expression
                    {
                        get
                        {
                            if ((this._expressionAttributes == null))
                            {
                                this._expressionAttributes = new Seldavex.PowerTools.Workbook.Physical.FeatureFlag.XFeatureFlagTypedAttributeList<string>(this, global::System.Xml.Linq.XName.Get("expression", ""), global::System.Xml.Schema.XmlTypeCode.String);
                            }
                            return this._expressionAttributes;
                        }
                        set
                        {
                            if ((value == null))
                            {
                                if ((this._expressionAttributes != null))
                                {
                                    this._expressionAttributes.Clear();
                                    this._expressionAttributes = null;
                                }
                            }
                            else
                            {
                                if ((this._expressionAttributes == null))
                                {
                                    this._expressionAttributes = Seldavex.PowerTools.Workbook.Physical.FeatureFlag.XFeatureFlagTypedAttributeList<string>.Initialize(this, value, global::System.Xml.Linq.XName.Get("expression", ""), global::System.Xml.Schema.XmlTypeCode.String);
                                }
                                else
                                {
                                    global::Xml.Schema.Linq.XTypedServices.SetList(this._expressionAttributes, value);
                                }
                            }
                        }
                    }
                    
                    /// <summary>
                    /// "include-null" as a nullable bool list. XmlTypeCode.Boolean is passed both
                    /// when the getter creates the wrapper and when the setter initializes it, so
                    /// both paths type the attribute the same way.
                    /// </summary>
                    public Seldavex.PowerTools.Workbook.Physical.FeatureFlag.XFeatureFlagTypedAttributeList<global::System.Nullable<bool>> IncludeNull
                    {
                        get
                        {
                            if ((this._includeNullAttributes == null))
                            {
                                this._includeNullAttributes = new Seldavex.PowerTools.Workbook.Physical.FeatureFlag.XFeatureFlagTypedAttributeList<global::System.Nullable<bool>>(this, global::System.Xml.Linq.XName.Get("include-null", ""), global::System.Xml.Schema.XmlTypeCode.Boolean);
                            }
                            return this._includeNullAttributes;
                        }
                        set
                        {
                            // Assigning null removes the values through Clear and resets the
                            // field. If IncludeNull was never touched before, the assignment
                            // changes nothing.
                            if ((value == null))
                            {
                                if ((this._includeNullAttributes != null))
                                {
                                    this._includeNullAttributes.Clear();
                                    this._includeNullAttributes = null;
                                }
                            }
                            else
                            {
                                if ((this._includeNullAttributes == null))
                                {
                                    this._includeNullAttributes = Seldavex.PowerTools.Workbook.Physical.FeatureFlag.XFeatureFlagTypedAttributeList<global::System.Nullable<bool>>.Initialize(this, value, global::System.Xml.Linq.XName.Get("include-null", ""), global::System.Xml.Schema.XmlTypeCode.Boolean);
                                }
                                else
                                {
                                    global::Xml.Schema.Linq.XTypedServices.SetList(this._includeNullAttributes, value);
                                }
                            }
                        }
                    }
                    
                    /// <summary>
                    /// "multi-select" as a nullable bool list, built with XmlTypeCode.Boolean and
                    /// managed exactly like IncludeNull.
                    /// </summary>
                    public Seldavex.PowerTools.Workbook.Physical.FeatureFlag.XFeatureFlagTypedAttributeList<global::System.Nullable<bool>> MultiSelect
                    {
                        get
                        {
                            if ((this._multiSelectAttributes == null))
                            {
                                this._multiSelectAttributes = new Seldavex.PowerTools.Workbook.Physical.FeatureFlag.XFeatureFlagTypedAttributeList<global::System.Nullable<bool>>(this, global::System.Xml.Linq.XName.Get("multi-select", ""), global::System.Xml.Schema.XmlTypeCode.Boolean);
                            }
                            return this._multiSelectAttributes;
                        }
                        set
                        {
                            if ((value == null))
                            {
                                if ((this._multiSelectAttributes != null))
                                {
                                    this._multiSelectAttributes.Clear();
                                    this._multiSelectAttributes = null;
                                }
                            }
                            else
                            {
                                if ((this._multiSelectAttributes == null))
                                {
                                    this._multiSelectAttributes = Seldavex.PowerTools.Workbook.Physical.FeatureFlag.XFeatureFlagTypedAttributeList<global::System.Nullable<bool>>.Initialize(this, value, global::System.Xml.Linq.XName.Get("multi-select", ""), global::System.Xml.Schema.XmlTypeCode.Boolean);
                                }
                                else
                                {
                                    // For an existing wrapper, the new values are copied in with
                                    // XTypedServices.SetList and the field keeps the same wrapper
                                    // object.
                                    global::Xml.Schema.Linq.XTypedServices.SetList(this._multiSelectAttributes, value);
                                }
                            }
                        }
                    }
                }
            }
        }
    }
}

#pragma warning restore 1591
