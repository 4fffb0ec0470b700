-- The shop's schema (T-SQL, as SQL Server takes it); the SQL Server stand-in in stubs/ creates its database from this file and seed.sql.

CREATE TABLE [Class] (
    [Class_ID] int IDENTITY(1,1) NOT NULL PRIMARY KEY,
    [Class_Name] nvarchar(100) NULL,
    [Class_Des] nvarchar(1000) NULL,
    [Parent_ID] int NULL DEFAULT (0),
    [Class_Path] nvarchar(500) NULL,
    [Class_Depth] int NULL DEFAULT (1),
    [Class_Order] int NULL DEFAULT (0),
    [Channel_ID] int NULL DEFAULT (0),
    [mt_order] int NULL DEFAULT (0),
    [Class_typeid] int NULL DEFAULT (0)
)
GO

CREATE TABLE [escdress] (
    [id] int IDENTITY(1,1) NOT NULL PRIMARY KEY,
    [uid] int NULL DEFAULT (0),
    [uname] nvarchar(50) NULL,
    [uphont] nvarchar(50) NULL,
    [uades] nvarchar(255) NULL,
    [uemail] nvarchar(100) NULL,
    [flag] int NULL DEFAULT (0)
)
GO

CREATE TABLE [MT_about] (
    [id] int IDENTITY(1,1) NOT NULL PRIMARY KEY,
    [aboutname] nvarchar(100) NULL,
    [aboutdes] ntext NULL,
    [classID] int NULL DEFAULT (0)
)
GO

CREATE TABLE [MT_Ad] (
    [ad_ID] int IDENTITY(1,1) NOT NULL PRIMARY KEY,
    [ad_Name] nvarchar(100) NULL,
    [ad_Text] ntext NULL,
    [ad_IsPic] int NULL DEFAULT (0),
    [ad_PicPath] nvarchar(255) NULL,
    [ad_Width] int NULL DEFAULT (0),
    [ad_Height] int NULL DEFAULT (0),
    [ad_Url] nvarchar(255) NULL,
    [ad_Des] ntext NULL,
    [ad_IsUse] int NULL DEFAULT (0)
)
GO

CREATE TABLE [MT_admin] (
    [ID] int IDENTITY(1,1) NOT NULL PRIMARY KEY,
    [username] nvarchar(50) NULL,
    [Password] nvarchar(50) NULL,
    [realName] nvarchar(50) NULL,
    [Sex] int NULL DEFAULT (0),
    [IsManyUserLogin] bit NULL DEFAULT (0),
    [lastLoginIP] nvarchar(50) NULL,
    [lastLoginTime] datetime NULL,
    [CX_Stat] int NULL DEFAULT (1),
    [CX_Diction] nvarchar(500) NULL DEFAULT (N''),
    [AddDate] datetime NULL DEFAULT (getdate())
)
GO

CREATE TABLE [MT_Article] (
    [articleID] int IDENTITY(1,1) NOT NULL PRIMARY KEY,
    [channelID] int NULL DEFAULT (0),
    [classID] int NULL DEFAULT (0),
    [title] nvarchar(200) NULL,
    [subTitle] nvarchar(200) NULL,
    [author] nvarchar(50) NULL,
    [copyFrom] nvarchar(100) NULL,
    [linkUrl] nvarchar(255) NULL,
    [inputer] nvarchar(50) NULL,
    [keyWord] nvarchar(200) NULL,
    [hits] int NULL DEFAULT (0),
    [articleInstr] ntext NULL,
    [createTime] datetime NULL DEFAULT (getdate()),
    [updateTime] datetime NULL DEFAULT (getdate()),
    [onTop] bit NULL DEFAULT (0),
    [elite] bit NULL DEFAULT (0),
    [content] ntext NULL,
    [passed] int NULL DEFAULT (1),
    [stateNow] int NULL DEFAULT (0),
    [cusCol1] nvarchar(255) NULL,
    [cusCol2] nvarchar(255) NULL,
    [cusCol3] nvarchar(255) NULL
)
GO

CREATE TABLE [MT_band] (
    [ID] int IDENTITY(1,1) NOT NULL PRIMARY KEY,
    [bandName] nvarchar(100) NULL,
    [picUrl] nvarchar(255) NULL,
    [banddes] ntext NULL,
    [flag] int NULL DEFAULT (0)
)
GO

CREATE TABLE [MT_butes] (
    [id] int IDENTITY(1,1) NOT NULL PRIMARY KEY,
    [typeid] int NULL DEFAULT (0),
    [butesname] nvarchar(50) NULL,
    [butesdes] nvarchar(500) NULL,
    [butestyint] int NULL DEFAULT (0)
)
GO

CREATE TABLE [MT_Cart] (
    [cart_ID] int IDENTITY(1,1) NOT NULL PRIMARY KEY,
    [cart_OrderNo] nvarchar(50) NULL,
    [cart_UID] int NULL DEFAULT (0),
    [cart_UIDname] nvarchar(50) NULL,
    [cart_Amount] decimal(18,2) NULL DEFAULT (0),
    [cart_AddDate] datetime NULL DEFAULT (getdate()),
    [cart_IsPay] int NULL DEFAULT (0),
    [isfa] int NULL DEFAULT (0),
    [isshou] int NULL DEFAULT (0),
    [payway] int NULL DEFAULT (0),
    [deliid] int NULL DEFAULT (0),
    [cart_Des] ntext NULL,
    [suser] nvarchar(50) NULL,
    [stel] nvarchar(50) NULL,
    [stel2] nvarchar(50) NULL,
    [saddr] nvarchar(255) NULL,
    [spost] nvarchar(50) NULL,
    [semail] nvarchar(100) NULL,
    [admindes] ntext NULL
)
GO

CREATE TABLE [MT_ChannelTemplates] (
    [MT_ID] int IDENTITY(1,1) NOT NULL PRIMARY KEY,
    [ChannelID] int NULL DEFAULT (0),
    [type] int NULL DEFAULT (0),
    [Content] ntext NULL
)
GO

CREATE TABLE [MT_Config] (
    [id] int IDENTITY(1,1) NOT NULL PRIMARY KEY,
    [webName] nvarchar(100) NULL,
    [webUrl] nvarchar(255) NULL,
    [webInstallDir] nvarchar(255) NULL,
    [webAdminName] nvarchar(50) NULL,
    [webAdminEmail] nvarchar(100) NULL,
    [companyName] nvarchar(200) NULL,
    [companyTel] nvarchar(50) NULL,
    [companyAddr] nvarchar(255) NULL,
    [companyPost] nvarchar(50) NULL,
    [companyBankNo] nvarchar(100) NULL,
    [companyBankName] nvarchar(100) NULL,
    [companyFax] nvarchar(50) NULL,
    [webCopyRight] nvarchar(1000) NULL,
    [QQ] nvarchar(50) NULL,
    [emailsmtp] nvarchar(100) NULL,
    [emailpwd] nvarchar(100) NULL,
    [webOpen] int NULL DEFAULT (1),
    [webCloseDes] ntext NULL,
    [moneyper] int NULL DEFAULT (0),
    [userReg] ntext NULL,
    [aftersales] ntext NULL,
    [paycontent] ntext NULL,
    [score] ntext NULL
)
GO

CREATE TABLE [MT_Counter] (
    [id] int IDENTITY(1,1) NOT NULL PRIMARY KEY,
    [ip] nvarchar(50) NULL,
    [counts] bigint NULL DEFAULT (0),
    [adddate] datetime NULL DEFAULT (getdate()),
    [lastdate] datetime NULL DEFAULT (getdate())
)
GO

CREATE TABLE [MT_Css] (
    [Css_ID] int IDENTITY(1,1) NOT NULL PRIMARY KEY,
    [Css_TP] int NULL DEFAULT (0),
    [Css_Name] nvarchar(100) NULL,
    [Css_FileName] nvarchar(100) NULL,
    [Css_IsDefault] int NULL DEFAULT (0)
)
GO

CREATE TABLE [MT_CusLabelKind] (
    [CusLabelKind_ID] int IDENTITY(1,1) NOT NULL PRIMARY KEY,
    [CusLabelKind_Name] nvarchar(50) NULL
)
GO

CREATE TABLE [MT_CusLabels] (
    [CusLabel_ID] int IDENTITY(1,1) NOT NULL PRIMARY KEY,
    [CusLabel_Name] nvarchar(100) NULL,
    [CusLabel_Des] nvarchar(500) NULL,
    [CusLabel_Content] ntext NULL,
    [CusLabel_Date] datetime NULL DEFAULT (getdate()),
    [CusLabel_Kind] int NULL DEFAULT (0)
)
GO

CREATE TABLE [MT_Delivery] (
    [id] int IDENTITY(1,1) NOT NULL PRIMARY KEY,
    [dname] nvarchar(100) NULL,
    [ddes] ntext NULL,
    [flag] int NULL DEFAULT (0)
)
GO

CREATE TABLE [MT_DynamicPage] (
    [DynamicPage_ID] int IDENTITY(1,1) NOT NULL PRIMARY KEY,
    [DynamicPage_Name] nvarchar(100) NULL,
    [DynamicPage_Text] nvarchar(500) NULL,
    [DynamicPage_Content] ntext NULL,
    [Dykindid] int NULL DEFAULT (0),
    [Dynamekey] nvarchar(255) NULL,
    [Dyname_Name] nvarchar(255) NULL,
    [DynamicPage_Date] datetime NULL DEFAULT (getdate()),
    [flag] int NULL DEFAULT (0)
)
GO

CREATE TABLE [MT_Fav] (
    [id] int IDENTITY(1,1) NOT NULL PRIMARY KEY,
    [pid] int NULL DEFAULT (0),
    [uid] int NULL DEFAULT (0),
    [pname] nvarchar(100) NULL,
    [adddate] datetime NULL DEFAULT (getdate()),
    [price] decimal(18,2) NULL DEFAULT (0),
    [vipprice] decimal(18,2) NULL DEFAULT (0)
)
GO

CREATE TABLE [MT_grade] (
    [id] int IDENTITY(1,1) NOT NULL PRIMARY KEY,
    [gradeName] nvarchar(50) NULL,
    [gradetage] float NULL DEFAULT (1),
    [gradeintegral] int NULL DEFAULT (0),
    [gradedefault] int NULL DEFAULT (0)
)
GO

CREATE TABLE [MT_InforChannel] (
    [MT_ID] int IDENTITY(1,1) NOT NULL PRIMARY KEY,
    [MT_Name] nvarchar(50) NULL,
    [MT_DirName] nvarchar(50) NULL,
    [Type] nvarchar(50) NULL,
    [bz] nvarchar(50) NULL,
    [IsUse] int NULL DEFAULT (1),
    [CusCol1] nvarchar(50) NULL,
    [CusCol2] nvarchar(50) NULL,
    [CusCol3] nvarchar(50) NULL
)
GO

CREATE TABLE [MT_Integral] (
    [id] int IDENTITY(1,1) NOT NULL PRIMARY KEY,
    [proid] int NULL DEFAULT (0),
    [uid] int NULL DEFAULT (0),
    [integral] int NULL DEFAULT (0),
    [num] int NULL DEFAULT (0),
    [photo] nvarchar(50) NULL,
    [tests] nvarchar(255) NULL,
    [Rname] nvarchar(50) NULL,
    [ptyoe] ntext NULL,
    [type] int NULL DEFAULT (0),
    [back] nvarchar(50) NULL,
    [phy] int NULL DEFAULT (0),
    [adddate] datetime NULL DEFAULT (getdate())
)
GO

CREATE TABLE [MT_Link] (
    [MT_LinkID] int IDENTITY(1,1) NOT NULL PRIMARY KEY,
    [MT_WebName] nvarchar(100) NULL,
    [MT_Http] nvarchar(255) NULL,
    [MT_Type] int NULL DEFAULT (0),
    [MT_Pic] nvarchar(255) NULL,
    [MT_Order] int NULL DEFAULT (0),
    [MT_ZhanZhang] nvarchar(100) NULL
)
GO

CREATE TABLE [MT_loginLog] (
    [ID] int IDENTITY(1,1) NOT NULL PRIMARY KEY,
    [userName] nvarchar(50) NULL,
    [loginIP] nvarchar(50) NULL,
    [loginResult] nvarchar(50) NULL,
    [tryPWD] nvarchar(50) NULL,
    [loginTime] datetime NULL DEFAULT (getdate())
)
GO

CREATE TABLE [MT_Msg] (
    [msg_ID] int IDENTITY(1,1) NOT NULL PRIMARY KEY,
    [uid] int NULL DEFAULT (0),
    [msg_Title] nvarchar(100) NULL,
    [msg_Name] nvarchar(50) NULL,
    [msg_Content] ntext NULL,
    [msg_IP] nvarchar(50) NULL,
    [msg_Browser] nvarchar(255) NULL,
    [msg_Flag] int NULL DEFAULT (0),
    [msg_Date] datetime NULL DEFAULT (getdate()),
    [msg_type] int NULL DEFAULT (0),
    [msg_BackDes] ntext NULL DEFAULT (''),
    [msg_BackDate] datetime NULL
)
GO

CREATE TABLE [MT_Notice] (
    [MT_ID] int IDENTITY(1,1) NOT NULL PRIMARY KEY,
    [MT_Title] nvarchar(100) NULL,
    [MT_Content] ntext NULL,
    [MT_Date] datetime NULL DEFAULT (getdate())
)
GO

CREATE TABLE [MT_Order] (
    [o_ID] int IDENTITY(1,1) NOT NULL PRIMARY KEY,
    [o_UID] int NULL DEFAULT (0),
    [o_CartID] int NULL DEFAULT (0),
    [o_PID] int NULL DEFAULT (0),
    [o_PName] nvarchar(200) NULL,
    [o_PSum] int NULL DEFAULT (0),
    [o_PPrice] decimal(18,2) NULL DEFAULT (0),
    [o_AddDate] datetime NULL DEFAULT (getdate()),
    [o_IsDeal] int NULL DEFAULT (0),
    [o_typestu] nvarchar(255) NULL,
    [o_phy] int NULL DEFAULT (0),
    [o_back] nvarchar(50) NULL
)
GO

CREATE TABLE [MT_PayOnLine] (
    [pay_ID] int IDENTITY(1,1) NOT NULL PRIMARY KEY,
    [pay_Name] nvarchar(50) NULL,
    [pay_JieKou] nvarchar(100) NULL,
    [pay_ZhangHao] nvarchar(100) NULL,
    [pay_MiYao] nvarchar(255) NULL,
    [pay_PrentID] nvarchar(100) NULL,
    [pay_Email] nvarchar(100) NULL,
    [pay_ZhiChiHB] nvarchar(255) NULL,
    [pay_IsOpen] int NULL DEFAULT (0),
    [pay_MiaoShu] ntext NULL,
    [paysele] int NULL DEFAULT (0)
)
GO

CREATE TABLE [MT_phydion] (
    [id] int IDENTITY(1,1) NOT NULL PRIMARY KEY,
    [phyname] nvarchar(100) NULL,
    [phyUrl] nvarchar(255) NULL,
    [phydes] nvarchar(500) NULL,
    [phyphon] nvarchar(50) NULL
)
GO

CREATE TABLE [MT_Pro] (
    [pro_id] int IDENTITY(1,1) NOT NULL PRIMARY KEY,
    [classID] int NULL DEFAULT (0),
    [pro_kind] int NULL DEFAULT (0),
    [pro_brandName] nvarchar(100) NULL,
    [pro_type] nvarchar(200) NULL,
    [pro_type1] nvarchar(100) NULL,
    [pro_oldtype] nvarchar(300) NULL,
    [pro_sum] nvarchar(50) NULL,
    [pro_vipprice] decimal(18,2) NULL DEFAULT (0),
    [pro_price] decimal(18,2) NULL DEFAULT (0),
    [pro_des] ntext NULL,
    [pro_ispic] int NULL DEFAULT (0),
    [pro_picpath] nvarchar(255) NULL,
    [flag] int NULL DEFAULT (0),
    [Stock] int NULL DEFAULT (0),
    [djguige] ntext NULL,
    [dxguige] nvarchar(500) NULL,
    [jiekouway] nvarchar(500) NULL,
    [bandID] int NULL DEFAULT (0),
    [status] int NULL DEFAULT (0),
    [ishot] int NULL DEFAULT (0),
    [isRecomm] int NULL DEFAULT (0),
    [score] int NULL DEFAULT (0),
    [points] int NULL DEFAULT (0),
    [protypeid] int NULL DEFAULT (0),
    [btnid] nvarchar(500) NULL,
    [Stockst] ntext NULL,
    [proLiit] int NULL DEFAULT (0)
)
GO

-- The product classes are the classes of the product channel (MT_InforChannel 5, "商品"): admin/Class/Channel_Class_Add
-- adds them (channelID=5, where admin/Pro/Pro_Add sends), dragClassUpdate.ashx moves them, the pages read them here.
CREATE VIEW [MT_Proclass] AS
SELECT [Class_ID], [Class_Name], [Class_Des], [Parent_ID], [Class_Path], [Class_Depth], [Class_Order], [mt_order], [Class_typeid] FROM [Class] WHERE [Channel_ID] = 5
GO

CREATE TABLE [MT_ProCommen] (
    [id] int IDENTITY(1,1) NOT NULL PRIMARY KEY,
    [proid] int NULL DEFAULT (0),
    [uid] int NULL DEFAULT (0),
    [Commendes] nvarchar(500) NULL,
    [flag] int NULL DEFAULT (0),
    [userip] nvarchar(50) NULL,
    [datatime] datetime NULL DEFAULT (getdate())
)
GO

CREATE TABLE [MT_prokey] (
    [id] int IDENTITY(1,1) NOT NULL PRIMARY KEY,
    [prokey] nvarchar(50) NULL,
    [Number] int NULL DEFAULT (0)
)
GO

CREATE TABLE [MT_Propic] (
    [id] int IDENTITY(1,1) NOT NULL PRIMARY KEY,
    [proid] int NULL DEFAULT (0),
    [propicUrl] nvarchar(255) NULL
)
GO

CREATE TABLE [MT_Provice] (
    [ProviceId] int IDENTITY(1,1) NOT NULL PRIMARY KEY,
    [ProviceName] nvarchar(50) NULL
)
GO

CREATE TABLE [MT_standard] (
    [id] int IDENTITY(1,1) NOT NULL PRIMARY KEY,
    [standardname] nvarchar(100) NULL,
    [standardtyoe] nvarchar(500) NULL,
    [standardnote] nvarchar(200) NULL
)
GO

CREATE TABLE [MT_TemplateProgramme] (
    [TP_ID] int IDENTITY(1,1) NOT NULL PRIMARY KEY,
    [TP_Name] nvarchar(100) NULL,
    [TP_Des] nvarchar(500) NULL,
    [TP_IsDefault] int NULL DEFAULT (0)
)
GO

CREATE TABLE [MT_Templates] (
    [Mo_ID] int IDENTITY(1,1) NOT NULL PRIMARY KEY,
    [Mo_Name] nvarchar(100) NULL,
    [Mo_Tp] int NULL DEFAULT (0),
    [Mo_Channel] int NULL DEFAULT (0),
    [Mo_Type] nvarchar(50) NULL,
    [Mo_Content] ntext NULL,
    [Mo_IsDefault] int NULL DEFAULT (0)
)
GO

CREATE TABLE [MT_type] (
    [id] int IDENTITY(1,1) NOT NULL PRIMARY KEY,
    [typename] nvarchar(50) NULL,
    [standardid] nvarchar(500) NULL,
    [attributes] nvarchar(200) NULL
)
GO

CREATE TABLE [MT_User] (
    [u_ID] int IDENTITY(1,1) NOT NULL PRIMARY KEY,
    [u_Name] nvarchar(50) NULL,
    [u_Pwd] nvarchar(50) NULL,
    [u_Email] nvarchar(100) NULL,
    [u_RName] nvarchar(50) NULL,
    [u_Sex] nvarchar(10) NULL,
    [u_Tel] nvarchar(50) NULL,
    [u_Addr] nvarchar(255) NULL,
    [u_QQ] nvarchar(50) NULL,
    [u_MSN] nvarchar(100) NULL,
    [u_BornDate] datetime NULL,
    [u_Fax] nvarchar(50) NULL,
    [u_Post] nvarchar(50) NULL,
    [homeurl] nvarchar(255) NULL,
    [passquestion] nvarchar(100) NULL,
    [passkey] nvarchar(100) NULL,
    [u_AddDate] datetime NULL DEFAULT (getdate()),
    [u_Flag] int NULL DEFAULT (0),
    [u_grade] int NULL DEFAULT (0),
    [score] int NULL DEFAULT (0),
    [u_LoginDate] datetime NULL,
    [u_LoginTimes] int NULL DEFAULT (0)
)
GO

-- the codes that the random-code picture shows, under the key that the browser's cookie holds (good for one comparison)
CREATE TABLE [MT_VCode] (
    [vc_Key] nvarchar(50) NOT NULL PRIMARY KEY,
    [vc_Code] nvarchar(10) NOT NULL
)
GO

CREATE TABLE [MT_webadvscroll] (
    [id] int IDENTITY(1,1) NOT NULL PRIMARY KEY,
    [adid] int NULL DEFAULT (0),
    [adpicpath] nvarchar(255) NULL,
    [adtitle] nvarchar(100) NULL,
    [adurl] nvarchar(255) NULL,
    [adorder] int NULL DEFAULT (0)
)
GO

CREATE TABLE [MT_webscrolladlist] (
    [id] int IDENTITY(1,1) NOT NULL PRIMARY KEY,
    [scrollname] nvarchar(100) NULL,
    [souno] int NULL DEFAULT (0)
)
GO

-- order lines with their product's kind, brand and class (the statistics pages read it)
CREATE VIEW [sysmcartBody] AS
SELECT o.o_ID, o.o_UID, o.o_CartID, o.o_PID, o.o_PName, o.o_PSum, o.o_PPrice, o.o_AddDate, p.pro_kind, p.bandID, p.classID
FROM MT_Order AS o INNER JOIN MT_Pro AS p ON p.pro_id = o.o_PID
GO

-- the brands of each top-level product class (MT_Pro.classID): a brand once for each class it has products in
CREATE VIEW [sysmtbang] AS
SELECT DISTINCT b.[ID], b.[bandName], b.[picUrl], b.[banddes], b.[flag], p.[classID]
FROM [MT_band] b INNER JOIN [MT_Pro] p ON p.[bandID] = b.[ID]
GO

-- the members who placed orders, one row each
CREATE VIEW [systemcartuse] AS
SELECT DISTINCT cart_UID FROM MT_Cart
GO

-- The administrators as admin/AdminUser/webconfiglist lists them (without their passwords).
CREATE VIEW [syswebconfig] AS
SELECT [ID], [username], [realName], [Sex], [IsManyUserLogin], [lastLoginIP], [lastLoginTime], [CX_Stat] FROM [MT_admin]
GO
