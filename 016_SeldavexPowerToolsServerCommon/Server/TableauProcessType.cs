namespace Seldavex.PowerTools.Server
{
    /// <summary>
    /// A process of the monitored server. Stored as an int (process, status history and performance tables; SQL compares
    /// <c>Gateway</c> = 1 and <c>Backgrounder</c> = 10), so values must stay stable. <see cref="SeldavexValueAttribute"/>
    /// gives the service name the server's <c>workgroup.yml</c> uses where it differs from the lower-case member name.
    /// Aliases name one process the way the configuration reader and the process collection each spell it.
    /// </summary>
    public enum TableauProcessType
    {
        /// <summary>Marks a process removed from the topology.</summary>
        Removed = -1,
        Gateway = 1,
        [SeldavexValue("vizqlserver")]
        VizQLServer = 2,
        [SeldavexValue("vizportal")]
        ApplicationServer = 3,
        DataServer = 4,
        CacheServer = 5,
        DataEngine = 6,
        [SeldavexValue("filestore")]
        FileStore = 7,
        [SeldavexValue("pgsql")]
        Repository = 8,
        [SeldavexValue("searchserver")]
        SearchAndBrowse = 9,
        [SeldavexValue("backgrounder")]
        Backgrounder = 10,
        ClusterController = 11,
        [SeldavexValue("zookeeper")]
        CoordinationService = 12,
        Hyper = 13,
        [SeldavexValue("interactive")]
        InteractiveMicroserviceContainer = 14,
        [SeldavexValue("noninteractive")]
        NonInteractiveMicroserviceContainer = 15,
        PrepFlowAuthoring = 16,
        [SeldavexValue("metrics")]
        Metrics = 17,
        DataSourcePropertiesService = 18,
        PrepConductor = 19,
        PrepFlowService = 20,
        [SeldavexValue("askdataservice")]
        AskData = 21,
        ElasticServer = 22,
        [SeldavexValue("activemqserver")]
        Messaging = 23,
        InternalDataSourcePropertiesService = 24,
        [SeldavexValue("tabadmincontroller")]
        TsmController = 25,
        [SeldavexValue("licenseservice")]
        License = 26,
        [SeldavexValue("collections")]
        Collection = 27,
        PrepMinerva = 28,
        [SeldavexValue("flowminerva")]
        Minerva = 29,
        PublishedConnections = 30,
        DataProfiling = 31,
        ExtractService = 32,
        QueryGateway = 33,
        QueryPolicy = 34,
        Webhooks = 35,
        AnalyticsExtensions = 36,
        ApiGateway = 37,
        AuthnService = 38,
        ContentExploration = 39,
        Allegro = 40,
        IndexAndSearchServer = 41,
        [SeldavexValue("statsservice")]
        StatsServices = 42,
        ActivationService = 43,
        StandaloneGateways = 44,
        NonRelationalStorage = 45,
        TabAdminAgent = 46,
        VizDataService = 47,
        TdsService = 48,
        FlowProcessor = 49,
        TdsNativeService = 50,
        SiteImportExport = 51,
        DatabaseMaintenance = 52,
        ClientFileService = 53,
        [SeldavexValue("nlp")]
        NlpService = 54,
        MetadataService = 55,
        ContentsService = 56,
        ResourceManager = 57,
        PublishingService = 58,
        UnifiedConsumerService = 59,
        Controller = 60,
        /// <summary>A process of an external service the server is configured to use.</summary>
        ExternalProcess = 61,

        // The spellings of the configuration reader and the log parsers.
        VizqlServer = VizQLServer,
        VizQLServerProcess = VizQLServer,
        BackgrounderProcess = Backgrounder,
        VizPortalProcess = ApplicationServer,
        Filestore = FileStore,
        PostgreSql = Repository,
        SearchServer = SearchAndBrowse,
        Zookeeper = CoordinationService,
        TabAdminController = TsmController,
        Interactive = InteractiveMicroserviceContainer,
        NonInteractive = NonInteractiveMicroserviceContainer,
        MetricsService = Metrics,
        AskDataService = AskData,
        MessageBus = Messaging,
        Licensing = License,
        CollectionsService = Collection,
        FlowQueryService = Minerva,
        StatsService = StatsServices,
    }
}
