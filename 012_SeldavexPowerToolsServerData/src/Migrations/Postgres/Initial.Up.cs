using System;
using Microsoft.EntityFrameworkCore.Migrations;
using Npgsql.EntityFrameworkCore.PostgreSQL.Metadata;

#nullable disable

namespace Seldavex.PowerTools.Server.Data.Migrations.Postgres
{
    public partial class Initial
    {
        /// <summary>
        /// Creates the first schema: the tables of the target model in Initial.Designer.cs (the tables Down drops),
        /// with serial keys where that model generates the key on add.
        /// </summary>
        protected override void Up(MigrationBuilder migrationBuilder)
        {
            migrationBuilder.CreateTable(
                name: "colorpalette",
                columns: table => new
                {
                    Id = table.Column<int>(type: "integer", nullable: false)
                        .Annotation("Npgsql:ValueGenerationStrategy", NpgsqlValueGenerationStrategy.SerialColumn),
                    Name = table.Column<string>(type: "character varying(512)", maxLength: 512, nullable: true)
                },
                constraints: table =>
                {
                    table.PrimaryKey("PK_colorpalette", x => x.Id);
                });

            migrationBuilder.CreateTable(
                name: "incidenttypegroup",
                columns: table => new
                {
                    Key = table.Column<string>(type: "character varying(256)", maxLength: 256, nullable: false),
                    Description = table.Column<string>(type: "character varying(2048)", maxLength: 2048, nullable: true),
                    Name = table.Column<string>(type: "character varying(512)", maxLength: 512, nullable: false)
                },
                constraints: table =>
                {
                    table.PrimaryKey("PK_incidenttypegroup", x => x.Key);
                });

            migrationBuilder.CreateTable(
                name: "notificationtype",
                columns: table => new
                {
                    Key = table.Column<string>(type: "character varying(256)", maxLength: 256, nullable: false),
                    Description = table.Column<string>(type: "character varying(2048)", maxLength: 2048, nullable: true),
                    Name = table.Column<string>(type: "character varying(256)", maxLength: 256, nullable: false)
                },
                constraints: table =>
                {
                    table.PrimaryKey("PK_notificationtype", x => x.Key);
                });

            migrationBuilder.CreateTable(
                name: "role",
                columns: table => new
                {
                    Id = table.Column<int>(type: "integer", nullable: false)
                        .Annotation("Npgsql:ValueGenerationStrategy", NpgsqlValueGenerationStrategy.SerialColumn),
                    Name = table.Column<string>(type: "character varying(512)", maxLength: 512, nullable: true)
                },
                constraints: table =>
                {
                    table.PrimaryKey("PK_role", x => x.Id);
                });

            migrationBuilder.CreateTable(
                name: "serverenvironment",
                columns: table => new
                {
                    Id = table.Column<int>(type: "integer", nullable: false)
                        .Annotation("Npgsql:ValueGenerationStrategy", NpgsqlValueGenerationStrategy.SerialColumn),
                    ApiUsername = table.Column<string>(type: "character varying(512)", maxLength: 512, nullable: true),
                    CurrentTableauVersion = table.Column<decimal>(type: "numeric", nullable: false),
                    EncryptedApiPassword = table.Column<byte[]>(type: "bytea", nullable: true),
                    GatewayUrl = table.Column<string>(type: "character varying(2048)", maxLength: 2048, nullable: false),
                    Name = table.Column<string>(type: "character varying(512)", maxLength: 512, nullable: false)
                },
                constraints: table =>
                {
                    table.PrimaryKey("PK_serverenvironment", x => x.Id);
                });

            migrationBuilder.CreateTable(
                name: "tableauprocesshistory",
                columns: table => new
                {
                    Id = table.Column<int>(type: "integer", nullable: false)
                        .Annotation("Npgsql:ValueGenerationStrategy", NpgsqlValueGenerationStrategy.SerialColumn),
                    EndStatusCode = table.Column<int>(type: "integer", nullable: true),
                    EndTimestamp = table.Column<DateTime>(type: "timestamp without time zone", nullable: true),
                    PID = table.Column<long>(type: "bigint", nullable: false),
                    ProcessId = table.Column<int>(type: "integer", nullable: false),
                    StartArguments = table.Column<string>(type: "character varying(2048)", maxLength: 2048, nullable: true),
                    StartCommand = table.Column<string>(type: "character varying(2048)", maxLength: 2048, nullable: true),
                    StartTimestamp = table.Column<DateTime>(type: "timestamp without time zone", nullable: false)
                },
                constraints: table =>
                {
                    table.PrimaryKey("PK_tableauprocesshistory", x => x.Id);
                });

            migrationBuilder.CreateTable(
                name: "tempviewrequestsession",
                columns: table => new
                {
                    Id = table.Column<long>(type: "bigint", nullable: false)
                        .Annotation("Npgsql:ValueGenerationStrategy", NpgsqlValueGenerationStrategy.SerialColumn),
                    ServerEnvironmentId = table.Column<int>(type: "integer", nullable: false),
                    TableauRequestId = table.Column<string>(type: "character varying(512)", maxLength: 512, nullable: true),
                    Timestamp = table.Column<DateTime>(type: "timestamp without time zone", nullable: false),
                    VizQLSessionId = table.Column<string>(type: "character varying(512)", maxLength: 512, nullable: true)
                },
                constraints: table =>
                {
                    table.PrimaryKey("PK_tempviewrequestsession", x => x.Id);
                });

            migrationBuilder.CreateTable(
                name: "colorswatch",
                columns: table => new
                {
                    Id = table.Column<int>(type: "integer", nullable: false)
                        .Annotation("Npgsql:ValueGenerationStrategy", NpgsqlValueGenerationStrategy.SerialColumn),
                    Color = table.Column<int>(type: "integer", nullable: false),
                    ColorPaletteId = table.Column<int>(type: "integer", nullable: false),
                    Index = table.Column<byte>(type: "smallint", nullable: false)
                },
                constraints: table =>
                {
                    table.PrimaryKey("PK_colorswatch", x => x.Id);
                    table.ForeignKey(
                        name: "FK_colorswatch_colorpalette_ColorPaletteId",
                        column: x => x.ColorPaletteId,
                        principalTable: "colorpalette",
                        principalColumn: "Id",
                        onDelete: ReferentialAction.Cascade);
                });

            migrationBuilder.CreateTable(
                name: "user",
                columns: table => new
                {
                    Id = table.Column<int>(type: "integer", nullable: false)
                        .Annotation("Npgsql:ValueGenerationStrategy", NpgsqlValueGenerationStrategy.SerialColumn),
                    ColorPaletteId = table.Column<int>(type: "integer", nullable: false),
                    LoginProvider = table.Column<string>(type: "character varying(2048)", maxLength: 2048, nullable: true),
                    LoginProviderDisplayName = table.Column<string>(type: "character varying(2048)", maxLength: 2048, nullable: true),
                    LoginProviderKey = table.Column<string>(type: "character varying(2048)", maxLength: 2048, nullable: true),
                    PasswordHash = table.Column<string>(type: "character varying(512)", maxLength: 512, nullable: true),
                    RefreshRoles = table.Column<bool>(type: "boolean", nullable: false),
                    Username = table.Column<string>(type: "character varying(256)", maxLength: 256, nullable: true)
                },
                constraints: table =>
                {
                    table.PrimaryKey("PK_user", x => x.Id);
                    table.ForeignKey(
                        name: "FK_user_colorpalette_ColorPaletteId",
                        column: x => x.ColorPaletteId,
                        principalTable: "colorpalette",
                        principalColumn: "Id",
                        onDelete: ReferentialAction.Cascade);
                });

            migrationBuilder.CreateTable(
                name: "incidenttype",
                columns: table => new
                {
                    Key = table.Column<string>(type: "character varying(256)", maxLength: 256, nullable: false),
                    Description = table.Column<string>(type: "character varying(2048)", maxLength: 2048, nullable: true),
                    GroupKey = table.Column<string>(type: "character varying(256)", maxLength: 256, nullable: false),
                    Name = table.Column<string>(type: "character varying(512)", maxLength: 512, nullable: false)
                },
                constraints: table =>
                {
                    table.PrimaryKey("PK_incidenttype", x => x.Key);
                    table.ForeignKey(
                        name: "FK_incidenttype_incidenttypegroup_GroupKey",
                        column: x => x.GroupKey,
                        principalTable: "incidenttypegroup",
                        principalColumn: "Key",
                        onDelete: ReferentialAction.Cascade);
                });

            migrationBuilder.CreateTable(
                name: "server",
                columns: table => new
                {
                    Id = table.Column<int>(type: "integer", nullable: false)
                        .Annotation("Npgsql:ValueGenerationStrategy", NpgsqlValueGenerationStrategy.SerialColumn),
                    ColorPaletteIndex = table.Column<byte>(type: "smallint", nullable: false),
                    CurrentTableauPlatform = table.Column<byte>(type: "smallint", nullable: false),
                    Description = table.Column<string>(type: "character varying(2048)", maxLength: 2048, nullable: true),
                    HostName = table.Column<string>(type: "character varying(512)", maxLength: 512, nullable: false),
                    IsPrimary = table.Column<bool>(type: "boolean", nullable: false),
                    Name = table.Column<string>(type: "character varying(512)", maxLength: 512, nullable: false),
                    ServerEnvironmentId = table.Column<int>(type: "integer", nullable: false)
                },
                constraints: table =>
                {
                    table.PrimaryKey("PK_server", x => x.Id);
                    table.ForeignKey(
                        name: "FK_server_serverenvironment_ServerEnvironmentId",
                        column: x => x.ServerEnvironmentId,
                        principalTable: "serverenvironment",
                        principalColumn: "Id",
                        onDelete: ReferentialAction.Cascade);
                });

            migrationBuilder.CreateTable(
                name: "tableausite",
                columns: table => new
                {
                    Id = table.Column<long>(type: "bigint", nullable: false)
                        .Annotation("Npgsql:ValueGenerationStrategy", NpgsqlValueGenerationStrategy.SerialColumn),
                    ContentUrl = table.Column<string>(type: "character varying(4000)", maxLength: 4000, nullable: true),
                    EnvironmentId = table.Column<int>(type: "integer", nullable: false),
                    Hash = table.Column<string>(type: "character varying(32)", maxLength: 32, nullable: true),
                    IsDeleted = table.Column<bool>(type: "boolean", nullable: false),
                    IsPopulated = table.Column<bool>(type: "boolean", nullable: false),
                    Name = table.Column<string>(type: "character varying(256)", maxLength: 256, nullable: true),
                    TableauSiteId = table.Column<long>(type: "bigint", nullable: true),
                    TableauSiteLuid = table.Column<Guid>(type: "uuid", nullable: true)
                },
                constraints: table =>
                {
                    table.PrimaryKey("PK_tableausite", x => x.Id);
                    table.ForeignKey(
                        name: "FK_tableausite_serverenvironment_EnvironmentId",
                        column: x => x.EnvironmentId,
                        principalTable: "serverenvironment",
                        principalColumn: "Id",
                        onDelete: ReferentialAction.Cascade);
                });

            migrationBuilder.CreateTable(
                name: "tableauuser",
                columns: table => new
                {
                    Id = table.Column<long>(type: "bigint", nullable: false)
                        .Annotation("Npgsql:ValueGenerationStrategy", NpgsqlValueGenerationStrategy.SerialColumn),
                    Domain = table.Column<string>(type: "character varying(256)", maxLength: 256, nullable: true),
                    EnvironmentId = table.Column<int>(type: "integer", nullable: false),
                    FullName = table.Column<string>(type: "character varying(512)", maxLength: 512, nullable: true),
                    IsDeleted = table.Column<bool>(type: "boolean", nullable: false),
                    IsPopulated = table.Column<bool>(type: "boolean", nullable: false),
                    Username = table.Column<string>(type: "character varying(256)", maxLength: 256, nullable: true),
                    UsernameHash = table.Column<string>(type: "character varying(32)", maxLength: 32, nullable: true)
                },
                constraints: table =>
                {
                    table.PrimaryKey("PK_tableauuser", x => x.Id);
                    table.ForeignKey(
                        name: "FK_tableauuser_serverenvironment_EnvironmentId",
                        column: x => x.EnvironmentId,
                        principalTable: "serverenvironment",
                        principalColumn: "Id",
                        onDelete: ReferentialAction.Cascade);
                });

            migrationBuilder.CreateTable(
                name: "userinrole",
                columns: table => new
                {
                    Id = table.Column<int>(type: "integer", nullable: false)
                        .Annotation("Npgsql:ValueGenerationStrategy", NpgsqlValueGenerationStrategy.SerialColumn),
                    RoleId = table.Column<int>(type: "integer", nullable: false),
                    UserId = table.Column<int>(type: "integer", nullable: false)
                },
                constraints: table =>
                {
                    table.PrimaryKey("PK_userinrole", x => x.Id);
                    table.ForeignKey(
                        name: "FK_userinrole_role_RoleId",
                        column: x => x.RoleId,
                        principalTable: "role",
                        principalColumn: "Id",
                        onDelete: ReferentialAction.Cascade);
                    table.ForeignKey(
                        name: "FK_userinrole_user_UserId",
                        column: x => x.UserId,
                        principalTable: "user",
                        principalColumn: "Id",
                        onDelete: ReferentialAction.Cascade);
                });

            migrationBuilder.CreateTable(
                name: "incidentsubscription",
                columns: table => new
                {
                    Id = table.Column<long>(type: "bigint", nullable: false)
                        .Annotation("Npgsql:ValueGenerationStrategy", NpgsqlValueGenerationStrategy.SerialColumn),
                    IncidentTypeKey = table.Column<string>(type: "character varying(256)", maxLength: 256, nullable: false),
                    NotificationTypeKey = table.Column<string>(type: "character varying(256)", maxLength: 256, nullable: false),
                    UserId = table.Column<int>(type: "integer", nullable: false)
                },
                constraints: table =>
                {
                    table.PrimaryKey("PK_incidentsubscription", x => x.Id);
                    table.ForeignKey(
                        name: "FK_incidentsubscription_incidenttype_IncidentTypeKey",
                        column: x => x.IncidentTypeKey,
                        principalTable: "incidenttype",
                        principalColumn: "Key",
                        onDelete: ReferentialAction.Cascade);
                    table.ForeignKey(
                        name: "FK_incidentsubscription_notificationtype_NotificationTypeKey",
                        column: x => x.NotificationTypeKey,
                        principalTable: "notificationtype",
                        principalColumn: "Key",
                        onDelete: ReferentialAction.Cascade);
                    table.ForeignKey(
                        name: "FK_incidentsubscription_user_UserId",
                        column: x => x.UserId,
                        principalTable: "user",
                        principalColumn: "Id",
                        onDelete: ReferentialAction.Cascade);
                });

            migrationBuilder.CreateTable(
                name: "incidenttrigger",
                columns: table => new
                {
                    Id = table.Column<int>(type: "integer", nullable: false)
                        .Annotation("Npgsql:ValueGenerationStrategy", NpgsqlValueGenerationStrategy.SerialColumn),
                    IncidentTypeKey = table.Column<string>(type: "character varying(256)", maxLength: 256, nullable: false)
                },
                constraints: table =>
                {
                    table.PrimaryKey("PK_incidenttrigger", x => x.Id);
                    table.ForeignKey(
                        name: "FK_incidenttrigger_incidenttype_IncidentTypeKey",
                        column: x => x.IncidentTypeKey,
                        principalTable: "incidenttype",
                        principalColumn: "Key",
                        onDelete: ReferentialAction.Cascade);
                });

            migrationBuilder.CreateTable(
                name: "agent",
                columns: table => new
                {
                    Id = table.Column<int>(type: "integer", nullable: false)
                        .Annotation("Npgsql:ValueGenerationStrategy", NpgsqlValueGenerationStrategy.SerialColumn),
                    IsConnected = table.Column<bool>(type: "boolean", nullable: false),
                    Key = table.Column<Guid>(type: "uuid", nullable: false),
                    LastCommunicationDateUtc = table.Column<DateTime>(type: "timestamp without time zone", nullable: false),
                    Name = table.Column<string>(type: "character varying(512)", maxLength: 512, nullable: false),
                    RegisteredDateUtc = table.Column<DateTime>(type: "timestamp without time zone", nullable: false),
                    ServerId = table.Column<int>(type: "integer", nullable: false),
                    Url = table.Column<string>(type: "character varying(4000)", maxLength: 4000, nullable: false)
                },
                constraints: table =>
                {
                    table.PrimaryKey("PK_agent", x => x.Id);
                    table.ForeignKey(
                        name: "FK_agent_server_ServerId",
                        column: x => x.ServerId,
                        principalTable: "server",
                        principalColumn: "Id",
                        onDelete: ReferentialAction.Cascade);
                });

            migrationBuilder.CreateTable(
                name: "backgroundertask",
                columns: table => new
                {
                    Id = table.Column<long>(type: "bigint", nullable: false)
                        .Annotation("Npgsql:ValueGenerationStrategy", NpgsqlValueGenerationStrategy.SerialColumn),
                    EndTimestamp = table.Column<DateTime>(type: "timestamp without time zone", nullable: true),
                    ErrorMessage = table.Column<string>(type: "character varying(2048)", maxLength: 2048, nullable: true),
                    ProcessIndex = table.Column<int>(type: "integer", nullable: false),
                    ServerId = table.Column<int>(type: "integer", nullable: false),
                    StartTimestamp = table.Column<DateTime>(type: "timestamp without time zone", nullable: true),
                    Status = table.Column<int>(type: "integer", nullable: false),
                    TaskId = table.Column<int>(type: "integer", nullable: false),
                    TaskName = table.Column<string>(type: "character varying(256)", maxLength: 256, nullable: true),
                    TaskType = table.Column<int>(type: "integer", nullable: false)
                },
                constraints: table =>
                {
                    table.PrimaryKey("PK_backgroundertask", x => x.Id);
                    table.ForeignKey(
                        name: "FK_backgroundertask_server_ServerId",
                        column: x => x.ServerId,
                        principalTable: "server",
                        principalColumn: "Id",
                        onDelete: ReferentialAction.Cascade);
                });

            migrationBuilder.CreateTable(
                name: "protocolconstruct",
                columns: table => new
                {
                    Id = table.Column<int>(type: "integer", nullable: false)
                        .Annotation("Npgsql:ValueGenerationStrategy", NpgsqlValueGenerationStrategy.SerialColumn),
                    DataSourceAttributes = table.Column<string>(type: "character varying(2048)", maxLength: 2048, nullable: true),
                    DataSourceName = table.Column<string>(type: "character varying(256)", maxLength: 256, nullable: true),
                    ProcessId = table.Column<int>(type: "integer", nullable: true),
                    ProtocolAttributes = table.Column<string>(type: "character varying(2048)", maxLength: 2048, nullable: true),
                    ProtocolId = table.Column<string>(type: "character varying(512)", maxLength: 512, nullable: true),
                    RequestId = table.Column<string>(type: "character varying(512)", maxLength: 512, nullable: true),
                    ServerId = table.Column<int>(type: "integer", nullable: false),
                    SessionId = table.Column<string>(type: "character varying(512)", maxLength: 512, nullable: true),
                    StartTimestamp = table.Column<DateTime>(type: "timestamp without time zone", nullable: false),
                    ThreadId = table.Column<int>(type: "integer", nullable: true)
                },
                constraints: table =>
                {
                    table.PrimaryKey("PK_protocolconstruct", x => x.Id);
                    table.ForeignKey(
                        name: "FK_protocolconstruct_server_ServerId",
                        column: x => x.ServerId,
                        principalTable: "server",
                        principalColumn: "Id",
                        onDelete: ReferentialAction.Cascade);
                });

            migrationBuilder.CreateTable(
                name: "serversystemspecs",
                columns: table => new
                {
                    Id = table.Column<int>(type: "integer", nullable: false)
                        .Annotation("Npgsql:ValueGenerationStrategy", NpgsqlValueGenerationStrategy.SerialColumn),
                    Ram = table.Column<long>(type: "bigint", nullable: false),
                    ServerId = table.Column<int>(type: "integer", nullable: false),
                    StartDate = table.Column<DateTime>(type: "timestamp without time zone", nullable: true)
                },
                constraints: table =>
                {
                    table.PrimaryKey("PK_serversystemspecs", x => x.Id);
                    table.ForeignKey(
                        name: "FK_serversystemspecs_server_ServerId",
                        column: x => x.ServerId,
                        principalTable: "server",
                        principalColumn: "Id",
                        onDelete: ReferentialAction.Cascade);
                });

            migrationBuilder.CreateTable(
                name: "tableauprocess",
                columns: table => new
                {
                    Id = table.Column<int>(type: "integer", nullable: false)
                        .Annotation("Npgsql:ValueGenerationStrategy", NpgsqlValueGenerationStrategy.SerialColumn),
                    IsVital = table.Column<bool>(type: "boolean", nullable: false),
                    Port = table.Column<int>(type: "integer", nullable: false),
                    ServerId = table.Column<int>(type: "integer", nullable: false),
                    Status = table.Column<byte>(type: "smallint", nullable: false),
                    Type = table.Column<short>(type: "smallint", nullable: false)
                },
                constraints: table =>
                {
                    table.PrimaryKey("PK_tableauprocess", x => x.Id);
                    table.ForeignKey(
                        name: "FK_tableauprocess_server_ServerId",
                        column: x => x.ServerId,
                        principalTable: "server",
                        principalColumn: "Id",
                        onDelete: ReferentialAction.Cascade);
                });

            migrationBuilder.CreateTable(
                name: "tableauproject",
                columns: table => new
                {
                    Id = table.Column<long>(type: "bigint", nullable: false)
                        .Annotation("Npgsql:ValueGenerationStrategy", NpgsqlValueGenerationStrategy.SerialColumn),
                    Hash = table.Column<string>(type: "character varying(32)", maxLength: 32, nullable: true),
                    IsDeleted = table.Column<bool>(type: "boolean", nullable: false),
                    IsPopulated = table.Column<bool>(type: "boolean", nullable: false),
                    Name = table.Column<string>(type: "character varying(256)", maxLength: 256, nullable: true),
                    SiteId = table.Column<long>(type: "bigint", nullable: false),
                    TableauProjectId = table.Column<long>(type: "bigint", nullable: true),
                    TableauProjectLuid = table.Column<Guid>(type: "uuid", nullable: true)
                },
                constraints: table =>
                {
                    table.PrimaryKey("PK_tableauproject", x => x.Id);
                    table.ForeignKey(
                        name: "FK_tableauproject_tableausite_SiteId",
                        column: x => x.SiteId,
                        principalTable: "tableausite",
                        principalColumn: "Id",
                        onDelete: ReferentialAction.Cascade);
                });

            migrationBuilder.CreateTable(
                name: "tableausiteuser",
                columns: table => new
                {
                    Id = table.Column<long>(type: "bigint", nullable: false)
                        .Annotation("Npgsql:ValueGenerationStrategy", NpgsqlValueGenerationStrategy.SerialColumn),
                    IsPopulated = table.Column<bool>(type: "boolean", nullable: false),
                    TableauLegacyUserId = table.Column<long>(type: "bigint", nullable: true),
                    TableauSiteId = table.Column<long>(type: "bigint", nullable: false),
                    TableauUserId = table.Column<long>(type: "bigint", nullable: false),
                    TableauUserLuid = table.Column<Guid>(type: "uuid", maxLength: 36, nullable: false)
                },
                constraints: table =>
                {
                    table.PrimaryKey("PK_tableausiteuser", x => x.Id);
                    table.ForeignKey(
                        name: "FK_tableausiteuser_tableausite_TableauSiteId",
                        column: x => x.TableauSiteId,
                        principalTable: "tableausite",
                        principalColumn: "Id",
                        onDelete: ReferentialAction.Cascade);
                    table.ForeignKey(
                        name: "FK_tableausiteuser_tableauuser_TableauUserId",
                        column: x => x.TableauUserId,
                        principalTable: "tableauuser",
                        principalColumn: "Id",
                        onDelete: ReferentialAction.Cascade);
                });

            migrationBuilder.CreateTable(
                name: "tableauusernametableaurequestid",
                columns: table => new
                {
                    Id = table.Column<long>(type: "bigint", nullable: false)
                        .Annotation("Npgsql:ValueGenerationStrategy", NpgsqlValueGenerationStrategy.SerialColumn),
                    RequestId = table.Column<string>(type: "character varying(512)", maxLength: 512, nullable: true),
                    ServerId = table.Column<int>(type: "integer", nullable: false),
                    TableauUserId = table.Column<long>(type: "bigint", nullable: false),
                    Timestamp = table.Column<DateTime>(type: "timestamp without time zone", nullable: false)
                },
                constraints: table =>
                {
                    table.PrimaryKey("PK_tableauusernametableaurequestid", x => x.Id);
                    table.ForeignKey(
                        name: "FK_tableauusernametableaurequestid_server_ServerId",
                        column: x => x.ServerId,
                        principalTable: "server",
                        principalColumn: "Id",
                        onDelete: ReferentialAction.Cascade);
                    table.ForeignKey(
                        name: "FK_tableauusernametableaurequestid_tableauuser_TableauUserId",
                        column: x => x.TableauUserId,
                        principalTable: "tableauuser",
                        principalColumn: "Id",
                        onDelete: ReferentialAction.Cascade);
                });

            migrationBuilder.CreateTable(
                name: "incident",
                columns: table => new
                {
                    Id = table.Column<long>(type: "bigint", nullable: false)
                        .Annotation("Npgsql:ValueGenerationStrategy", NpgsqlValueGenerationStrategy.SerialColumn),
                    ClosedDateUtc = table.Column<DateTime>(type: "timestamp without time zone", nullable: true),
                    EndDateUtc = table.Column<DateTime>(type: "timestamp without time zone", nullable: true),
                    IncidentTypeKey = table.Column<string>(type: "character varying(256)", maxLength: 256, nullable: false),
                    MessageTemplate = table.Column<string>(type: "text", nullable: true),
                    ServerEnvironmentId = table.Column<int>(type: "integer", nullable: true),
                    ServerId = table.Column<int>(type: "integer", nullable: true),
                    Severity = table.Column<byte>(type: "smallint", nullable: false),
                    StartDateUtc = table.Column<DateTime>(type: "timestamp without time zone", nullable: false),
                    Summary = table.Column<string>(type: "text", nullable: true),
                    TriggerId = table.Column<int>(type: "integer", nullable: false)
                },
                constraints: table =>
                {
                    table.PrimaryKey("PK_incident", x => x.Id);
                    table.ForeignKey(
                        name: "FK_incident_incidenttrigger_TriggerId",
                        column: x => x.TriggerId,
                        principalTable: "incidenttrigger",
                        principalColumn: "Id",
                        onDelete: ReferentialAction.Cascade);
                    table.ForeignKey(
                        name: "FK_incident_incidenttype_IncidentTypeKey",
                        column: x => x.IncidentTypeKey,
                        principalTable: "incidenttype",
                        principalColumn: "Key",
                        onDelete: ReferentialAction.Cascade);
                    table.ForeignKey(
                        name: "FK_incident_server_ServerId",
                        column: x => x.ServerId,
                        principalTable: "server",
                        principalColumn: "Id");
                    table.ForeignKey(
                        name: "FK_incident_serverenvironment_ServerEnvironmentId",
                        column: x => x.ServerEnvironmentId,
                        principalTable: "serverenvironment",
                        principalColumn: "Id");
                });

            migrationBuilder.CreateTable(
                name: "servercpu",
                columns: table => new
                {
                    Id = table.Column<int>(type: "integer", nullable: false)
                        .Annotation("Npgsql:ValueGenerationStrategy", NpgsqlValueGenerationStrategy.SerialColumn),
                    Clock = table.Column<int>(type: "integer", nullable: false),
                    Cores = table.Column<int>(type: "integer", nullable: false),
                    Name = table.Column<string>(type: "text", nullable: true),
                    SystemSpecsId = table.Column<int>(type: "integer", nullable: false)
                },
                constraints: table =>
                {
                    table.PrimaryKey("PK_servercpu", x => x.Id);
                    table.ForeignKey(
                        name: "FK_servercpu_serversystemspecs_SystemSpecsId",
                        column: x => x.SystemSpecsId,
                        principalTable: "serversystemspecs",
                        principalColumn: "Id",
                        onDelete: ReferentialAction.Cascade);
                });

            migrationBuilder.CreateTable(
                name: "servernetworkadapter",
                columns: table => new
                {
                    Id = table.Column<int>(type: "integer", nullable: false)
                        .Annotation("Npgsql:ValueGenerationStrategy", NpgsqlValueGenerationStrategy.SerialColumn),
                    Bandwidth = table.Column<long>(type: "bigint", nullable: false),
                    Name = table.Column<string>(type: "text", nullable: true),
                    SystemSpecsId = table.Column<int>(type: "integer", nullable: false)
                },
                constraints: table =>
                {
                    table.PrimaryKey("PK_servernetworkadapter", x => x.Id);
                    table.ForeignKey(
                        name: "FK_servernetworkadapter_serversystemspecs_SystemSpecsId",
                        column: x => x.SystemSpecsId,
                        principalTable: "serversystemspecs",
                        principalColumn: "Id",
                        onDelete: ReferentialAction.Cascade);
                });

            migrationBuilder.CreateTable(
                name: "tableaudatasource",
                columns: table => new
                {
                    Id = table.Column<long>(type: "bigint", nullable: false)
                        .Annotation("Npgsql:ValueGenerationStrategy", NpgsqlValueGenerationStrategy.SerialColumn),
                    ContentUrl = table.Column<string>(type: "character varying(4000)", maxLength: 4000, nullable: true),
                    CreatedAt = table.Column<DateTime>(type: "timestamp without time zone", nullable: true),
                    DataSourceTypeValue = table.Column<string>(type: "character varying(256)", maxLength: 256, nullable: true),
                    IsDeleted = table.Column<bool>(type: "boolean", nullable: false),
                    IsPopulated = table.Column<bool>(type: "boolean", nullable: false),
                    Name = table.Column<string>(type: "character varying(256)", maxLength: 256, nullable: true),
                    OwnerId = table.Column<long>(type: "bigint", nullable: true),
                    ProjectId = table.Column<long>(type: "bigint", nullable: true),
                    TableauDataSourceId = table.Column<long>(type: "bigint", nullable: true),
                    TableauDataSourceLuid = table.Column<Guid>(type: "uuid", nullable: true),
                    TableauSiteId = table.Column<long>(type: "bigint", nullable: true),
                    UpdatedAt = table.Column<DateTime>(type: "timestamp without time zone", nullable: true)
                },
                constraints: table =>
                {
                    table.PrimaryKey("PK_tableaudatasource", x => x.Id);
                    table.ForeignKey(
                        name: "FK_tableaudatasource_tableauproject_ProjectId",
                        column: x => x.ProjectId,
                        principalTable: "tableauproject",
                        principalColumn: "Id");
                    table.ForeignKey(
                        name: "FK_tableaudatasource_tableausite_TableauSiteId",
                        column: x => x.TableauSiteId,
                        principalTable: "tableausite",
                        principalColumn: "Id");
                    table.ForeignKey(
                        name: "FK_tableaudatasource_tableauuser_OwnerId",
                        column: x => x.OwnerId,
                        principalTable: "tableauuser",
                        principalColumn: "Id");
                });

            migrationBuilder.CreateTable(
                name: "tableauworkbook",
                columns: table => new
                {
                    Id = table.Column<long>(type: "bigint", nullable: false)
                        .Annotation("Npgsql:ValueGenerationStrategy", NpgsqlValueGenerationStrategy.SerialColumn),
                    ContentUrl = table.Column<string>(type: "character varying(4000)", maxLength: 4000, nullable: true),
                    CreatedAt = table.Column<DateTime>(type: "timestamp without time zone", nullable: true),
                    Hash = table.Column<string>(type: "character varying(32)", maxLength: 32, nullable: true),
                    IsDeleted = table.Column<bool>(type: "boolean", nullable: false),
                    IsPopulated = table.Column<bool>(type: "boolean", nullable: false),
                    Name = table.Column<string>(type: "character varying(256)", maxLength: 256, nullable: true),
                    OwnerId = table.Column<long>(type: "bigint", nullable: true),
                    ProjectId = table.Column<long>(type: "bigint", nullable: true),
                    SiteId = table.Column<long>(type: "bigint", nullable: false),
                    TableauWorkbookId = table.Column<long>(type: "bigint", nullable: true),
                    TableauWorkbookLuid = table.Column<Guid>(type: "uuid", nullable: true),
                    UpdatedAt = table.Column<DateTime>(type: "timestamp without time zone", nullable: true)
                },
                constraints: table =>
                {
                    table.PrimaryKey("PK_tableauworkbook", x => x.Id);
                    table.ForeignKey(
                        name: "FK_tableauworkbook_tableauproject_ProjectId",
                        column: x => x.ProjectId,
                        principalTable: "tableauproject",
                        principalColumn: "Id");
                    table.ForeignKey(
                        name: "FK_tableauworkbook_tableausite_SiteId",
                        column: x => x.SiteId,
                        principalTable: "tableausite",
                        principalColumn: "Id",
                        onDelete: ReferentialAction.Cascade);
                    table.ForeignKey(
                        name: "FK_tableauworkbook_tableauuser_OwnerId",
                        column: x => x.OwnerId,
                        principalTable: "tableauuser",
                        principalColumn: "Id");
                });

            migrationBuilder.CreateTable(
                name: "performancevalue",
                columns: table => new
                {
                    Id = table.Column<long>(type: "bigint", nullable: false)
                        .Annotation("Npgsql:ValueGenerationStrategy", NpgsqlValueGenerationStrategy.SerialColumn),
                    CpuCoreNumber = table.Column<int>(type: "integer", nullable: true),
                    Percentage = table.Column<decimal>(type: "numeric", nullable: true),
                    ScalarValue = table.Column<decimal>(type: "numeric", nullable: true),
                    ServerId = table.Column<int>(type: "integer", nullable: false),
                    ServerNetworkAdapterId = table.Column<int>(type: "integer", nullable: true),
                    Timestamp = table.Column<DateTime>(type: "timestamp without time zone", nullable: false),
                    Type = table.Column<byte>(type: "smallint", nullable: false)
                },
                constraints: table =>
                {
                    table.PrimaryKey("PK_performancevalue", x => x.Id);
                    table.ForeignKey(
                        name: "FK_performancevalue_servernetworkadapter_ServerNetworkAdapterId",
                        column: x => x.ServerNetworkAdapterId,
                        principalTable: "servernetworkadapter",
                        principalColumn: "Id");
                });

            migrationBuilder.CreateTable(
                name: "tableaudataconnection",
                columns: table => new
                {
                    Id = table.Column<long>(type: "bigint", nullable: false)
                        .Annotation("Npgsql:ValueGenerationStrategy", NpgsqlValueGenerationStrategy.SerialColumn),
                    AttributesJson = table.Column<string>(type: "character varying(2048)", maxLength: 2048, nullable: true),
                    ConnectionTypeValue = table.Column<string>(type: "character varying(512)", maxLength: 512, nullable: true),
                    IsDeleted = table.Column<bool>(type: "boolean", nullable: false),
                    IsPopulated = table.Column<bool>(type: "boolean", nullable: false),
                    Name = table.Column<string>(type: "character varying(256)", maxLength: 256, nullable: true),
                    WorkbookId = table.Column<long>(type: "bigint", nullable: false)
                },
                constraints: table =>
                {
                    table.PrimaryKey("PK_tableaudataconnection", x => x.Id);
                    table.ForeignKey(
                        name: "FK_tableaudataconnection_tableauworkbook_WorkbookId",
                        column: x => x.WorkbookId,
                        principalTable: "tableauworkbook",
                        principalColumn: "Id",
                        onDelete: ReferentialAction.Cascade);
                });

            migrationBuilder.CreateTable(
                name: "tableauview",
                columns: table => new
                {
                    Id = table.Column<long>(type: "bigint", nullable: false)
                        .Annotation("Npgsql:ValueGenerationStrategy", NpgsqlValueGenerationStrategy.SerialColumn),
                    ContentUrl = table.Column<string>(type: "character varying(4000)", maxLength: 4000, nullable: true),
                    Hash = table.Column<string>(type: "character varying(32)", maxLength: 32, nullable: true),
                    IsDeleted = table.Column<bool>(type: "boolean", nullable: false),
                    IsPopulated = table.Column<bool>(type: "boolean", nullable: false),
                    Name = table.Column<string>(type: "character varying(256)", maxLength: 256, nullable: true),
                    TableauViewId = table.Column<long>(type: "bigint", nullable: true),
                    TableauViewLuid = table.Column<Guid>(type: "uuid", nullable: true),
                    WorkbookId = table.Column<long>(type: "bigint", nullable: false)
                },
                constraints: table =>
                {
                    table.PrimaryKey("PK_tableauview", x => x.Id);
                    table.ForeignKey(
                        name: "FK_tableauview_tableauworkbook_WorkbookId",
                        column: x => x.WorkbookId,
                        principalTable: "tableauworkbook",
                        principalColumn: "Id",
                        onDelete: ReferentialAction.Cascade);
                });

            migrationBuilder.CreateTable(
                name: "viewrequestgroup",
                columns: table => new
                {
                    Id = table.Column<long>(type: "bigint", nullable: false)
                        .Annotation("Npgsql:ValueGenerationStrategy", NpgsqlValueGenerationStrategy.SerialColumn),
                    Hash = table.Column<string>(type: "character varying(32)", maxLength: 32, nullable: true),
                    IsPopulated = table.Column<bool>(type: "boolean", nullable: false),
                    TableauViewId = table.Column<long>(type: "bigint", nullable: true),
                    VizQLSessionId = table.Column<string>(type: "character varying(512)", maxLength: 512, nullable: true)
                },
                constraints: table =>
                {
                    table.PrimaryKey("PK_viewrequestgroup", x => x.Id);
                    table.ForeignKey(
                        name: "FK_viewrequestgroup_tableauview_TableauViewId",
                        column: x => x.TableauViewId,
                        principalTable: "tableauview",
                        principalColumn: "Id");
                });

            migrationBuilder.CreateTable(
                name: "gatewayrequest",
                columns: table => new
                {
                    Id = table.Column<long>(type: "bigint", nullable: false)
                        .Annotation("Npgsql:ValueGenerationStrategy", NpgsqlValueGenerationStrategy.SerialColumn),
                    EndTimestamp = table.Column<DateTime>(type: "timestamp without time zone", nullable: false),
                    HttpMethod = table.Column<string>(type: "character varying(8)", maxLength: 8, nullable: false),
                    IPAddress = table.Column<byte[]>(type: "bytea", nullable: true),
                    NewestVizQLSessionTimestamp = table.Column<DateTime>(type: "timestamp without time zone", nullable: true),
                    Port = table.Column<int>(type: "integer", nullable: false),
                    RequestContentLength = table.Column<long>(type: "bigint", nullable: false),
                    RequestType = table.Column<byte>(type: "smallint", nullable: false),
                    ResponseCode = table.Column<int>(type: "integer", nullable: false),
                    ResponseContentLength = table.Column<long>(type: "bigint", nullable: false),
                    ServerId = table.Column<int>(type: "integer", nullable: false),
                    StartTimestamp = table.Column<DateTime>(type: "timestamp without time zone", nullable: false),
                    TableauRequestId = table.Column<string>(type: "character varying(256)", maxLength: 256, nullable: true),
                    TableauSiteId = table.Column<long>(type: "bigint", nullable: true),
                    TableauUserId = table.Column<long>(type: "bigint", nullable: true),
                    Url = table.Column<string>(type: "character varying(4000)", maxLength: 4000, nullable: false),
                    ViewRequestGroupId = table.Column<long>(type: "bigint", nullable: true),
                    ViewRequestType = table.Column<byte>(type: "smallint", nullable: false),
                    VizQLCommandType = table.Column<short>(type: "smallint", nullable: false),
                    XForwardedForIPAddress = table.Column<byte[]>(type: "bytea", nullable: true)
                },
                constraints: table =>
                {
                    table.PrimaryKey("PK_gatewayrequest", x => x.Id);
                    table.ForeignKey(
                        name: "FK_gatewayrequest_server_ServerId",
                        column: x => x.ServerId,
                        principalTable: "server",
                        principalColumn: "Id",
                        onDelete: ReferentialAction.Cascade);
                    table.ForeignKey(
                        name: "FK_gatewayrequest_tableausite_TableauSiteId",
                        column: x => x.TableauSiteId,
                        principalTable: "tableausite",
                        principalColumn: "Id");
                    table.ForeignKey(
                        name: "FK_gatewayrequest_tableauuser_TableauUserId",
                        column: x => x.TableauUserId,
                        principalTable: "tableauuser",
                        principalColumn: "Id");
                    table.ForeignKey(
                        name: "FK_gatewayrequest_viewrequestgroup_ViewRequestGroupId",
                        column: x => x.ViewRequestGroupId,
                        principalTable: "viewrequestgroup",
                        principalColumn: "Id");
                });

            migrationBuilder.CreateTable(
                name: "tableaudataquery",
                columns: table => new
                {
                    Id = table.Column<long>(type: "bigint", nullable: false)
                        .Annotation("Npgsql:ValueGenerationStrategy", NpgsqlValueGenerationStrategy.SerialColumn),
                    ConnectionId = table.Column<long>(type: "bigint", nullable: true),
                    DataSourceAttributes = table.Column<string>(type: "character varying(2048)", maxLength: 2048, nullable: true),
                    DataSourceName = table.Column<string>(type: "character varying(256)", maxLength: 256, nullable: true),
                    EndTimestamp = table.Column<DateTime>(type: "timestamp without time zone", nullable: false),
                    GatewayRequestId = table.Column<long>(type: "bigint", nullable: true),
                    ProtocolAttributes = table.Column<string>(type: "character varying(2048)", maxLength: 2048, nullable: true),
                    QueryText = table.Column<string>(type: "text", nullable: false),
                    RequestId = table.Column<string>(type: "character varying(512)", maxLength: 512, nullable: true),
                    ResultCount = table.Column<long>(type: "bigint", nullable: false),
                    ServerId = table.Column<int>(type: "integer", nullable: false),
                    StartTimestamp = table.Column<DateTime>(type: "timestamp without time zone", nullable: false)
                },
                constraints: table =>
                {
                    table.PrimaryKey("PK_tableaudataquery", x => x.Id);
                    table.ForeignKey(
                        name: "FK_tableaudataquery_gatewayrequest_GatewayRequestId",
                        column: x => x.GatewayRequestId,
                        principalTable: "gatewayrequest",
                        principalColumn: "Id");
                    table.ForeignKey(
                        name: "FK_tableaudataquery_server_ServerId",
                        column: x => x.ServerId,
                        principalTable: "server",
                        principalColumn: "Id",
                        onDelete: ReferentialAction.Cascade);
                    table.ForeignKey(
                        name: "FK_tableaudataquery_tableaudataconnection_ConnectionId",
                        column: x => x.ConnectionId,
                        principalTable: "tableaudataconnection",
                        principalColumn: "Id");
                });

            migrationBuilder.CreateIndex(
                name: "IX_agent_ServerId",
                table: "agent",
                column: "ServerId",
                unique: true);

            migrationBuilder.CreateIndex(
                name: "IX_backgroundertask_ServerId",
                table: "backgroundertask",
                column: "ServerId");

            migrationBuilder.CreateIndex(
                name: "IX_colorswatch_ColorPaletteId",
                table: "colorswatch",
                column: "ColorPaletteId");

            migrationBuilder.CreateIndex(
                name: "IX_gatewayrequest_ServerId",
                table: "gatewayrequest",
                column: "ServerId");

            migrationBuilder.CreateIndex(
                name: "IX_gatewayrequest_TableauSiteId",
                table: "gatewayrequest",
                column: "TableauSiteId");

            migrationBuilder.CreateIndex(
                name: "IX_gatewayrequest_TableauUserId",
                table: "gatewayrequest",
                column: "TableauUserId");

            migrationBuilder.CreateIndex(
                name: "IX_gatewayrequest_ViewRequestGroupId",
                table: "gatewayrequest",
                column: "ViewRequestGroupId");

            migrationBuilder.CreateIndex(
                name: "IX_incident_IncidentTypeKey",
                table: "incident",
                column: "IncidentTypeKey");

            migrationBuilder.CreateIndex(
                name: "IX_incident_ServerEnvironmentId",
                table: "incident",
                column: "ServerEnvironmentId");

            migrationBuilder.CreateIndex(
                name: "IX_incident_ServerId",
                table: "incident",
                column: "ServerId");

            migrationBuilder.CreateIndex(
                name: "IX_incident_TriggerId",
                table: "incident",
                column: "TriggerId");

            migrationBuilder.CreateIndex(
                name: "IX_incidentsubscription_IncidentTypeKey",
                table: "incidentsubscription",
                column: "IncidentTypeKey");

            migrationBuilder.CreateIndex(
                name: "IX_incidentsubscription_NotificationTypeKey",
                table: "incidentsubscription",
                column: "NotificationTypeKey");

            migrationBuilder.CreateIndex(
                name: "IX_incidentsubscription_UserId",
                table: "incidentsubscription",
                column: "UserId");

            migrationBuilder.CreateIndex(
                name: "IX_incidenttrigger_IncidentTypeKey",
                table: "incidenttrigger",
                column: "IncidentTypeKey");

            migrationBuilder.CreateIndex(
                name: "IX_incidenttype_GroupKey",
                table: "incidenttype",
                column: "GroupKey");

            migrationBuilder.CreateIndex(
                name: "IX_performancevalue_ServerNetworkAdapterId",
                table: "performancevalue",
                column: "ServerNetworkAdapterId");

            migrationBuilder.CreateIndex(
                name: "IX_protocolconstruct_ServerId",
                table: "protocolconstruct",
                column: "ServerId");

            migrationBuilder.CreateIndex(
                name: "IX_server_ServerEnvironmentId",
                table: "server",
                column: "ServerEnvironmentId");

            migrationBuilder.CreateIndex(
                name: "IX_servercpu_SystemSpecsId",
                table: "servercpu",
                column: "SystemSpecsId");

            migrationBuilder.CreateIndex(
                name: "IX_servernetworkadapter_SystemSpecsId",
                table: "servernetworkadapter",
                column: "SystemSpecsId");

            migrationBuilder.CreateIndex(
                name: "IX_serversystemspecs_ServerId",
                table: "serversystemspecs",
                column: "ServerId");

            migrationBuilder.CreateIndex(
                name: "IX_tableaudataconnection_WorkbookId",
                table: "tableaudataconnection",
                column: "WorkbookId");

            migrationBuilder.CreateIndex(
                name: "IX_tableaudataquery_ConnectionId",
                table: "tableaudataquery",
                column: "ConnectionId");

            migrationBuilder.CreateIndex(
                name: "IX_tableaudataquery_GatewayRequestId",
                table: "tableaudataquery",
                column: "GatewayRequestId");

            migrationBuilder.CreateIndex(
                name: "IX_tableaudataquery_ServerId",
                table: "tableaudataquery",
                column: "ServerId");

            migrationBuilder.CreateIndex(
                name: "IX_tableaudatasource_OwnerId",
                table: "tableaudatasource",
                column: "OwnerId");

            migrationBuilder.CreateIndex(
                name: "IX_tableaudatasource_ProjectId",
                table: "tableaudatasource",
                column: "ProjectId");

            migrationBuilder.CreateIndex(
                name: "IX_tableaudatasource_TableauSiteId",
                table: "tableaudatasource",
                column: "TableauSiteId");

            migrationBuilder.CreateIndex(
                name: "IX_tableauprocess_ServerId",
                table: "tableauprocess",
                column: "ServerId");

            migrationBuilder.CreateIndex(
                name: "IX_tableauproject_SiteId",
                table: "tableauproject",
                column: "SiteId");

            migrationBuilder.CreateIndex(
                name: "IX_tableausite_EnvironmentId",
                table: "tableausite",
                column: "EnvironmentId");

            migrationBuilder.CreateIndex(
                name: "IX_tableausiteuser_TableauSiteId",
                table: "tableausiteuser",
                column: "TableauSiteId");

            migrationBuilder.CreateIndex(
                name: "IX_tableausiteuser_TableauUserId",
                table: "tableausiteuser",
                column: "TableauUserId");

            migrationBuilder.CreateIndex(
                name: "IX_tableauuser_EnvironmentId",
                table: "tableauuser",
                column: "EnvironmentId");

            migrationBuilder.CreateIndex(
                name: "IX_tableauusernametableaurequestid_ServerId",
                table: "tableauusernametableaurequestid",
                column: "ServerId");

            migrationBuilder.CreateIndex(
                name: "IX_tableauusernametableaurequestid_TableauUserId",
                table: "tableauusernametableaurequestid",
                column: "TableauUserId");

            migrationBuilder.CreateIndex(
                name: "IX_tableauview_WorkbookId",
                table: "tableauview",
                column: "WorkbookId");

            migrationBuilder.CreateIndex(
                name: "IX_tableauworkbook_OwnerId",
                table: "tableauworkbook",
                column: "OwnerId");

            migrationBuilder.CreateIndex(
                name: "IX_tableauworkbook_ProjectId",
                table: "tableauworkbook",
                column: "ProjectId");

            migrationBuilder.CreateIndex(
                name: "IX_tableauworkbook_SiteId",
                table: "tableauworkbook",
                column: "SiteId");

            migrationBuilder.CreateIndex(
                name: "IX_user_ColorPaletteId",
                table: "user",
                column: "ColorPaletteId");

            migrationBuilder.CreateIndex(
                name: "IX_userinrole_RoleId",
                table: "userinrole",
                column: "RoleId");

            migrationBuilder.CreateIndex(
                name: "IX_userinrole_UserId",
                table: "userinrole",
                column: "UserId");

            migrationBuilder.CreateIndex(
                name: "IX_viewrequestgroup_TableauViewId",
                table: "viewrequestgroup",
                column: "TableauViewId");
            // Indexes the next migrations rename (Alpha_Schema_Cleanup) but no model of this migration names.
            migrationBuilder.CreateIndex(
                name: "IX_backgroundertask_EndTimestamp",
                table: "backgroundertask",
                column: "EndTimestamp");

            migrationBuilder.CreateIndex(
                name: "IX_backgroundertask_StartTimestamp",
                table: "backgroundertask",
                column: "StartTimestamp");

            migrationBuilder.CreateIndex(
                name: "IX_gatewayrequest_EndTimestamp",
                table: "gatewayrequest",
                column: "EndTimestamp");

            migrationBuilder.CreateIndex(
                name: "IX_gatewayrequest_StartTimestamp",
                table: "gatewayrequest",
                column: "StartTimestamp");

            migrationBuilder.CreateIndex(
                name: "IX_performancevalue_Timestamp_ServerId_Type",
                table: "performancevalue",
                columns: new[] { "Timestamp", "ServerId", "Type" });
        }
    }
}
