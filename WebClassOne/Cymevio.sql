-- Back-office administrators
CREATE TABLE [Admin_Infor] (
	AdminId int IDENTITY(1,1) NOT NULL PRIMARY KEY,
	AdminCount nvarchar(50) NOT NULL,
	AdminWord nvarchar(50) NOT NULL DEFAULT '',
	AdminEmail nvarchar(100) NOT NULL DEFAULT '',
	AdminPower int NOT NULL DEFAULT 0,
	AdminManage nvarchar(500) NOT NULL DEFAULT '',
	AdminLastLogin datetime NOT NULL DEFAULT getdate(),
	AdminLastLoginIp nvarchar(50) NOT NULL DEFAULT '',
	AdminWordBy nvarchar(50) NOT NULL DEFAULT ''
)
GO
-- Back-office channels (menu entries and the permission codes the pages check)
CREATE TABLE [Admin_Channel] (
	ChannelId int IDENTITY(1,1) NOT NULL PRIMARY KEY,
	ChannelTitle nvarchar(50) NOT NULL DEFAULT '',
	ChannelOrder int NOT NULL DEFAULT 0,
	ChannelCode nvarchar(50) NOT NULL DEFAULT '',
	ChannelLink nvarchar(200) NOT NULL DEFAULT '',
	ChannelParent int NOT NULL DEFAULT 0
)
GO
-- Forum boards
CREATE TABLE [Main_Type] (
	MainId int IDENTITY(1,1) NOT NULL PRIMARY KEY,
	MainTitle nvarchar(100) NOT NULL DEFAULT '',
	MainContent nvarchar(500) NOT NULL DEFAULT '',
	MainManager nvarchar(500) NOT NULL DEFAULT '',
	MainOrder int NOT NULL DEFAULT 0,
	JpgImages int NOT NULL DEFAULT 0
)
GO
-- Board moderators
CREATE TABLE [Main_Type_Admin] (
	MainAdminId int IDENTITY(1,1) NOT NULL PRIMARY KEY,
	MainAdminForumId int NOT NULL DEFAULT 0,
	MainAdminForumName nvarchar(100) NOT NULL DEFAULT '',
	MainAdminName nvarchar(50) NOT NULL DEFAULT ''
)
GO
-- Topics (ArticleParent 0) and replies (ArticleParent = topic id)
CREATE TABLE [Article_List] (
	ArticleId int IDENTITY(1,1) NOT NULL PRIMARY KEY,
	ArticleMotif nvarchar(200) NOT NULL DEFAULT '',
	ArticleContent ntext NOT NULL DEFAULT '',
	ArticleAuthor nvarchar(50) NOT NULL DEFAULT '',
	ArticleVisited int NOT NULL DEFAULT 0,
	ArticleReplyNum int NOT NULL DEFAULT 0,
	ArticleReplyName nvarchar(50) NOT NULL DEFAULT '',
	ArticleState int NOT NULL DEFAULT 0,
	ArticleStateTop int NOT NULL DEFAULT 0,
	ArticleDate datetime NOT NULL DEFAULT getdate(),
	ArticleDateOrder datetime NOT NULL DEFAULT getdate(),
	ArticleType int NOT NULL DEFAULT 0,
	ArticleParent int NOT NULL DEFAULT 0
)
GO
-- Forum users
CREATE TABLE [User_Infor] (
	UserId int IDENTITY(1,1) NOT NULL PRIMARY KEY,
	UserCount nvarchar(50) NOT NULL,
	UserPassword nvarchar(50) NOT NULL DEFAULT '',
	UserMale nvarchar(10) NOT NULL DEFAULT '',
	UserEmail nvarchar(100) NOT NULL DEFAULT '',
	UserOicq int NOT NULL DEFAULT 0,
	UserHomepage nvarchar(200) NOT NULL DEFAULT '',
	UserSign nvarchar(500) NOT NULL DEFAULT '',
	UserIp nvarchar(50) NOT NULL DEFAULT '',
	UserPost int NOT NULL DEFAULT 0,
	UserLevel int NOT NULL DEFAULT 0,
	UserLock int NOT NULL DEFAULT 0,
	UserRegtime datetime NOT NULL DEFAULT getdate(),
	UserPasswordBy nvarchar(50) NOT NULL DEFAULT ''
)
GO
-- Private messages
CREATE TABLE [Site_Message] (
	MessageId int IDENTITY(1,1) NOT NULL PRIMARY KEY,
	MessageSender nvarchar(50) NOT NULL DEFAULT '',
	MessageTaker nvarchar(50) NOT NULL DEFAULT '',
	MessageTitle nvarchar(200) NOT NULL DEFAULT '',
	MessageContent ntext NOT NULL DEFAULT '',
	MessageReadIf int NOT NULL DEFAULT 0,
	MessageSendTime datetime NOT NULL DEFAULT getdate()
)
GO
-- Moderation log
CREATE TABLE [Site_Log] (
	LogId int IDENTITY(1,1) NOT NULL PRIMARY KEY,
	LogAnnounceid int NOT NULL DEFAULT 0,
	LogBoardid int NOT NULL DEFAULT 0,
	LogToUser nvarchar(50) NOT NULL DEFAULT '',
	LogAdminName nvarchar(50) NOT NULL DEFAULT '',
	LogContent nvarchar(1000) NOT NULL DEFAULT '',
	LogTime datetime NOT NULL DEFAULT getdate(),
	LogIp nvarchar(50) NOT NULL DEFAULT ''
)
GO
-- Forum uploads
CREATE TABLE [Site_Upfile] (
	UpfileId int IDENTITY(1,1) NOT NULL PRIMARY KEY,
	UpfileBoardID int NOT NULL DEFAULT 0,
	UpfileUsername nvarchar(50) NOT NULL DEFAULT '',
	UpfileFilename nvarchar(200) NOT NULL DEFAULT '',
	UpfileFileType nvarchar(50) NOT NULL DEFAULT '',
	UpfileFileSize int NOT NULL DEFAULT 0,
	UpfileAddTime datetime NOT NULL DEFAULT getdate()
)
GO
-- Record categories (NewsClassType 46 = forum archive)
CREATE TABLE [News_Class] (
	NewsClassId int IDENTITY(1,1) NOT NULL PRIMARY KEY,
	NewsClassTitle nvarchar(100) NOT NULL DEFAULT '',
	NewsClassOrder int NOT NULL DEFAULT 0,
	NewsClassContent nvarchar(500) NOT NULL DEFAULT '',
	NewsClassType int NOT NULL DEFAULT 0,
	JpgImages int NOT NULL DEFAULT 0
)
GO
-- Records (archived topics)
CREATE TABLE [News_List] (
	NewsId int IDENTITY(1,1) NOT NULL PRIMARY KEY,
	NewsTitle nvarchar(200) NOT NULL DEFAULT '',
	NewsContent ntext NOT NULL DEFAULT '',
	NewsPubtime datetime NOT NULL DEFAULT getdate(),
	NewsSmallType int NOT NULL DEFAULT 0,
	NewsBigType int NOT NULL DEFAULT 0,
	NewsAuthor nvarchar(50) NOT NULL DEFAULT '',
	JpgImages int NOT NULL DEFAULT 0,
	AboutFile nvarchar(200) NOT NULL DEFAULT ''
)
GO
-- Product categories
CREATE TABLE [Prod_Class] (
	ProdClassId int IDENTITY(1,1) NOT NULL PRIMARY KEY,
	ProdClassTitle nvarchar(100) NOT NULL DEFAULT '',
	JpgImages int NOT NULL DEFAULT 0
)
GO
-- Products
CREATE TABLE [Prod_List] (
	ProdId int IDENTITY(1,1) NOT NULL PRIMARY KEY,
	ProdTitle nvarchar(200) NOT NULL DEFAULT '',
	JpgImages int NOT NULL DEFAULT 0,
	AboutFile nvarchar(200) NOT NULL DEFAULT ''
)
GO
-- Pop-up notices
CREATE TABLE [Site_Winpop] (
	WinpopId int IDENTITY(1,1) NOT NULL PRIMARY KEY,
	WinpopTitle nvarchar(200) NOT NULL DEFAULT '',
	AboutFile nvarchar(200) NOT NULL DEFAULT ''
)
GO
-- Legacy account table (LoginClass.EditUserpass)
CREATE TABLE [userinfo] (
	userid int IDENTITY(1,1) NOT NULL PRIMARY KEY,
	username nvarchar(50) NOT NULL DEFAULT '',
	userpass nvarchar(50) NOT NULL DEFAULT ''
)
GO
CREATE PROCEDURE P_Article_List @ArticleAuthor nvarchar(20) AS
SELECT ArticleId,ArticleMotif,ArticleAuthor,ArticleVisited,ArticleReplyNum,ArticleReplyName,ArticleDate,ArticleType,ArticleParent FROM Article_List WHERE ArticleAuthor=@ArticleAuthor ORDER BY ArticleId DESC
GO
CREATE PROCEDURE P_Article_List_Delete @ArticleId int AS
DELETE FROM Article_List WHERE ArticleId=@ArticleId
GO
INSERT INTO Admin_Infor (AdminCount,AdminWord,AdminEmail,AdminPower,AdminManage) VALUES (N'超级站长',N'65003A3E028A03976C7727D7FCA18F26',N'admin@localhost',2,N'XYZASP,D10')
GO
INSERT INTO Admin_Channel (ChannelTitle,ChannelOrder,ChannelCode,ChannelLink,ChannelParent) VALUES (N'系统管理',1,N'S00',N'Admin/admin_admin.aspx',0)
GO
INSERT INTO Admin_Channel (ChannelTitle,ChannelOrder,ChannelCode,ChannelLink,ChannelParent) VALUES (N'论坛管理',2,N'B00',N'AdminBBS/admin_bbs_main.aspx',0)
GO
INSERT INTO Admin_Channel (ChannelTitle,ChannelOrder,ChannelCode,ChannelLink,ChannelParent) VALUES (N'管理员设置',1,N'XYZASP',N'Admin/admin_admin.aspx',1)
GO
INSERT INTO Admin_Channel (ChannelTitle,ChannelOrder,ChannelCode,ChannelLink,ChannelParent) VALUES (N'论坛设置',2,N'D10',N'AdminBBS/admin_bbs_main.aspx',2)
GO
INSERT INTO News_Class (NewsClassTitle,NewsClassOrder,NewsClassContent,NewsClassType) VALUES (N'论坛精华',1,N'从论坛存档的精华帖子',46)
GO
INSERT INTO News_Class (NewsClassTitle,NewsClassOrder,NewsClassContent,NewsClassType) VALUES (N'技术文章',2,N'从论坛存档的技术文章',46)
GO
INSERT INTO Prod_Class (ProdClassTitle) VALUES (N'默认产品类别')
GO
INSERT INTO Prod_List (ProdTitle) VALUES (N'默认产品')
GO
INSERT INTO Site_Winpop (WinpopTitle) VALUES (N'站点公告')
GO
INSERT INTO userinfo (username,userpass) VALUES (N'超级站长',N'65003A3E028A03976C7727D7FCA18F26')
GO
INSERT INTO User_Infor (UserCount,UserPassword,UserLevel) VALUES (N'超级站长',N'028A03976C7727D7',2)
GO
