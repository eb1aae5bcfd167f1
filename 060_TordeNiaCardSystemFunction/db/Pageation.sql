-- databases: Park, CardSystem, CardSystemRoles, PELVOTO, Melteria, AlrorenMonitor, AlrorenElevator, ParkLotSystem
-- Pageation: one page of @TheTable (rows whose @TableID is not on the earlier pages) and then the row count;
-- @Condition is a where clause (' where ...') or its bare condition (' 1=1 and ...'), @OrderBy an order by clause. Loaded by stubs/SqlServer.
CREATE PROCEDURE [dbo].[Pageation]
	@PageSize int,
	@PageIndex int,
	@Condition varchar(8000),
	@TheTable varchar(8000),
	@SelectField varchar(8000),
	@OrderBy varchar(8000),
	@TableID varchar(8000)
AS
BEGIN
	DECLARE @sql varchar(8000)
	IF ISNULL(@Condition, '') = '' SET @Condition = ' where 1=1 '
	IF LOWER(LEFT(LTRIM(@Condition), 5)) <> 'where' SET @Condition = ' where ' + @Condition
	IF @PageIndex < 1 SET @PageIndex = 1
	SET @sql = 'SELECT TOP ' + CAST(@PageSize AS varchar(20)) + ' ' + @SelectField + ' FROM ' + @TheTable + ' ' + @Condition
		+ ' AND ' + @TableID + ' NOT IN (SELECT TOP ' + CAST(@PageSize * (@PageIndex - 1) AS varchar(20)) + ' ' + @TableID
		+ ' FROM ' + @TheTable + ' ' + @Condition + ' ' + ISNULL(@OrderBy, '') + ') ' + ISNULL(@OrderBy, '')
	EXEC (@sql)
	SET @sql = 'SELECT COUNT(*) FROM ' + @TheTable + ' ' + @Condition
	EXEC (@sql)
END
GO
