CREATE TABLE Advertisements (AdvertisementID INTEGER PRIMARY KEY AUTOINCREMENT, AdvertisementName nvarchar(50), Code ntext, Isvalid bit NOT NULL DEFAULT 0)
GO
CREATE TABLE Categories (CategoryID INTEGER PRIMARY KEY AUTOINCREMENT, CategoryName nvarchar(50), Description nvarchar(500))
GO
CREATE TABLE Users (UserID INTEGER PRIMARY KEY AUTOINCREMENT, LoginID nvarchar(50), Password nvarchar(50), Role int NOT NULL DEFAULT 0)
GO
CREATE TABLE Articles (ArticleID INTEGER PRIMARY KEY AUTOINCREMENT, Title nvarchar(200), Description nvarchar(500), UserID int NOT NULL,
AContent ntext, CreateTime datetime NOT NULL, CategoryID int NOT NULL, IsTop bit NOT NULL DEFAULT 0, ReadCount int NOT NULL DEFAULT 0,
Keywords nvarchar(200), CoverImg nvarchar(200))
GO
CREATE TABLE Comments (CommentID INTEGER PRIMARY KEY AUTOINCREMENT, ArticleID int, NickName nvarchar(50), CContent nvarchar(1000),
TCommentID int NOT NULL DEFAULT 0, Status int NOT NULL DEFAULT 1, CreateTime datetime NOT NULL, IP nvarchar(50))
GO
CREATE TABLE Navs (NavID INTEGER PRIMARY KEY AUTOINCREMENT, NavText nvarchar(50), NavUrl nvarchar(200), Target nvarchar(20), Sort int NOT NULL DEFAULT 0)
GO
CREATE TABLE Banners (BannerID INTEGER PRIMARY KEY AUTOINCREMENT, BannerName nvarchar(50), ImgUrl nvarchar(200), Url nvarchar(200), Target nvarchar(20), Sort int NOT NULL DEFAULT 0)
GO
CREATE TABLE WebConfigs (ConfigName nvarchar(50) PRIMARY KEY, Value ntext)
GO
INSERT INTO WebConfigs (ConfigName, Value) VALUES ('SiteName', ''), ('SiteAddress', ''), ('Email', ''), ('Notice', '欢迎访问本站！'),
('Copyright', 'Copyright © MyCms'), ('FlashOn', '1'), ('Statistic', ''), ('MetaDescription', ''), ('MetaKeyword', ''), ('Logo', ''), ('CommentAuto', '0')
GO
INSERT INTO Categories (CategoryID, CategoryName, Description) VALUES (1, 'ASP.NET', 'ASP.NET'), (2, '数据库', '数据库'), (3, '项目管理', '项目管理')
GO
