/*
 * Maps the ContainerContent entity onto the container_contents table in the container_service
 * schema. It sets the table's indexes, column names, lengths and database defaults, and links each
 * row to its container through the container's Luid rather than its Id.
 */
namespace Seldavex.PowerTools.Repository.Tableau_2023_1
{
    using Microsoft.EntityFrameworkCore;

    /// <summary>
    /// A database context to interact with Tableau Server's Database in a specific version
    /// </summary>
    internal partial class TableauDbContext : DbContext
    {
        private void ConfigureContainerContent(Microsoft.EntityFrameworkCore.Metadata.Builders.EntityTypeBuilder<Tableau_2023_1.ContainerContent> entity)
        {
            entity.ToTable("container_contents", "container_service");

            entity.HasComment("Table which stores the container contents for container service");

            // Each combination of content type and content LUID may appear at most once per site.
            entity.HasIndex(e => new { e.ContentType, e.ContentLuid, e.SiteLuid }, "container_contents_content_type_content_luid_site_luid_unique").IsUnique();

            // Name uniqueness is enforced only for datasource rows whose requires_name_uniqueness
            // is true. For example, two datasources named "Sales" in the same container and site
            // conflict, but two workbooks with that name, or datasources with the flag false, do
            // not.
            entity.HasIndex(e => new { e.SiteLuid, e.ContainerLuid, e.ContentType, e.Name }, "container_contents_name_datasource_if_required_unique_idx")
                .IsUnique()
                .HasFilter("(((content_type)::text = 'datasource'::text) AND (requires_name_uniqueness IS TRUE))");

            entity.HasIndex(e => new { e.ContentType, e.ContentLuid }, "container_contents_on_content_type_content_luid_idx");

            entity.HasIndex(e => e.SiteLuid, "container_contents_site_luid_index");

            entity.HasIndex(e => new { e.ContainerLuid, e.SiteLuid }, "container_luid_site_luid");

            entity.Property(e => e.Id).HasColumnName("id").HasComment("The id which uniquely identifies row in the table");
            entity.Property(e => e.ContainerLuid).HasColumnName("container_luid").HasComment("The LUID of the container");
            entity.Property(e => e.ContentLuid).HasColumnName("content_luid").HasComment("The content_luid identifies the content from a monolith that the row is indirecty associated with");
            entity.Property(e => e.ContentType).HasColumnName("content_type").HasMaxLength(12).IsRequired().HasComment("The type of content being represented by the given row");
            entity.Property(e => e.Name).HasColumnName("name").HasMaxLength(255).IsRequired().HasDefaultValueSql("''::character varying").HasComment("The name of the content");
            // The database default of true means inserted datasource rows fall under the filtered
            // unique index unless they opt out.
            entity.Property(e => e.RequiresNameUniqueness).HasColumnName("requires_name_uniqueness").IsRequired().HasDefaultValueSql("true").HasComment("Whether a piece of content should have a unique name");
            entity.Property(e => e.SiteLuid).HasColumnName("site_luid").HasComment("The LUID of the site");
            entity.Property(e => e.SizeInBytes).HasColumnName("size_in_bytes").HasComment("The size of the content in bytes");

            // The foreign key targets the container's Luid key. With ClientSetNull, EF nulls
            // ContainerLuid on tracked contents when their container is deleted; no cascade is
            // configured in the database.
            entity.HasOne(d => d.ContainerLu).WithMany(p => p.ContainerContents)
                .HasPrincipalKey(p => p.Luid)
                .HasForeignKey(d => d.ContainerLuid)
                .OnDelete(DeleteBehavior.ClientSetNull)
                .HasConstraintName("container_contents_container_luid_fkey");
        }
    }
}
