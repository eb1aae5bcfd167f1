-- databases: CardSystem, CardSystemRoles
-- The management site's procedures beyond the role schema of 079/db (Roles.sql): what the site's jobs call
-- through the role DAL. Plain T-SQL, loaded by stubs/SqlServer after 079/db.
-- Pub_Operator_Update: the operator save of the DAL (change password, operator edit); it passes every field of the
-- operator and the procedure writes the columns Pub_Operator holds.
CREATE PROCEDURE [dbo].[Pub_Operator_Update]
	@UserNo varchar(10),
	@LoginMode smallint,
	@Remark varchar(50),
	@COperID smallint,
	@CDateTime datetime,
	@LMOperID smallint,
	@LMDateTime datetime,
	@CardID varchar(20),
	@LoginCount int,
	@LastLoginTime datetime,
	@LastLoginIP char(20),
	@OperID int,
	@OperNo varchar(10),
	@OperName varchar(30),
	@Psw nvarchar(64),
	@Status tinyint,
	@LoginRoleID tinyint,
	@OperDateTime datetime,
	@LangID tinyint,
	@CheckSelfCharge tinyint,
	@OperMaxOpenCard int,
	@OnlySelfOperateCard tinyint,
	@AQReportScope tinyint,
	@AQReportDeptID int,
	@AcceptEmail bit,
	@EmailAddress varchar(100),
	@CannotQueryRedList int,
	@QueryAuthority varchar(2),
	@CompanyIDStr varchar(250),
	@SignKey varchar(256),
	@NotAllowViewVip tinyint
AS
	UPDATE [Pub_Operator] SET
	[UserNo] = @UserNo,[LoginMode] = @LoginMode,[Remark] = @Remark,[COperID] = @COperID,[CDateTime] = @CDateTime,
	[LMOperID] = @LMOperID,[LMDateTime] = @LMDateTime,[CardID] = @CardID,[LoginCount] = @LoginCount,
	[LastLoginTime] = @LastLoginTime,[LastLoginIP] = @LastLoginIP,[OperNo] = @OperNo,[OperName] = @OperName,[Psw] = @Psw,
	[Status] = @Status,[LoginRoleID] = @LoginRoleID,[OperDateTime] = @OperDateTime,[LangID] = @LangID,
	[AcceptEmail] = @AcceptEmail,[EmailAddress] = @EmailAddress,[SignKey] = @SignKey
	WHERE [OperID] = @OperID
GO
