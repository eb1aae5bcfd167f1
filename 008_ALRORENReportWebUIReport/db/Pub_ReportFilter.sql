-- databases: CardSystem
-- pub_reportfilter: the saved filter schemes of the report pages (Handler-v3 GetFilters/SaveFilter/DeleteFilter);
-- plain T-SQL, loaded by stubs/SqlServer.
CREATE TABLE [dbo].[pub_reportfilter](
	[AutoID] [int] IDENTITY(1,1) NOT NULL PRIMARY KEY,
	[OperID] [smallint] NULL,
	[ReportName] [varchar](100) NOT NULL,
	[FilterName] [varchar](50) NOT NULL,
	[Filter] [nvarchar](4000) NULL,
	[Readonly] [bit] NULL
)
GO
