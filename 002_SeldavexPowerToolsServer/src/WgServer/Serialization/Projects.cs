/*
 * Maps a paged projects response onto Project records carrying id, name, parent id and child
 * count. Each project element sits directly under projects with no wrapper element, and the array
 * defaults to empty.
 */
using System.Xml.Serialization;

namespace Seldavex.PowerTools.Server.WgServer.Serialization;

using Seldavex.PowerTools.Server.WgServer.Interfaces;

public class Projects
{
    [XmlType("projects")]
    public class ProjectsResponse : Pageable
    {
        [XmlElement("project")]
        public Project[] Projects { get; set; } = new Project[0];
    }

    [XmlType("project")]
    public class Project : IProject
    {
        [XmlElement("id")]
        public int Id { get; set; }
        [XmlElement("name")]
        public string Name { get; set; }
        [XmlElement("parent-project-id")]
        public int ParentProjectId { get; set; }
        [XmlElement("child-projects-count")]
        public int ChildProjectCount { get; set; }
    }
}
