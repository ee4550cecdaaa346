-- Tables mapped by the library's entity classes (SQL Server, T-SQL), one per class, with exactly
-- the mapped columns and types.

CREATE TABLE [dbo].[torreNex] (
    [ItemID] INT IDENTITY(1,1) NOT NULL PRIMARY KEY,
    [ModuleID] INT NOT NULL,
    [Heading] NVARCHAR(255) NOT NULL,
    [Abstract] NVARCHAR(MAX) NOT NULL,
    [Description] NTEXT NOT NULL,
    [Tag] NVARCHAR(255) NOT NULL,
    [StartDate] DATETIME NOT NULL,
    [CreatedDate] DATETIME NOT NULL,
    [IsPublished] BIT NOT NULL,
    [IsHot] BIT NOT NULL,
    [HitCount] INT NOT NULL,
    [CommentCount] INT NOT NULL
);

CREATE TABLE [dbo].[torreNexCategories] (
    [CategoryID] INT IDENTITY(1,1) NOT NULL PRIMARY KEY,
    [ModuleID] INT NOT NULL,
    [Category] NVARCHAR(255) NOT NULL,
    [LastModified] DATETIME NULL,
    [ParentID] INT NOT NULL,
    [SortOrder] INT NOT NULL,
    [ImageUrl] NVARCHAR(255) NULL,
    [Description] NVARCHAR(MAX) NULL
);

CREATE TABLE [dbo].[torreNexItemCategories] (
    [ID] INT IDENTITY(1,1) NOT NULL PRIMARY KEY,
    [ItemID] INT NOT NULL,
    [CategoryID] INT NOT NULL
);

CREATE TABLE [dbo].[torreNexAttachments] (
    [FileID] INT IDENTITY(1,1) NOT NULL PRIMARY KEY,
    [ModuleID] INT NOT NULL,
    [FileName] NVARCHAR(255) NOT NULL,
    [ServerFileName] NVARCHAR(255) NOT NULL,
    [SizeInKB] INT NOT NULL,
    [DownloadCount] INT NULL,
    [LastModified] DATETIME NULL
);

CREATE TABLE [dbo].[torreNexItemAttachments] (
    [ID] INT IDENTITY(1,1) NOT NULL PRIMARY KEY,
    [ModuleID] INT NOT NULL,
    [ItemID] INT NOT NULL,
    [FileID] INT NOT NULL
);

CREATE TABLE [dbo].[torreNexProperties] (
    [Guid] UNIQUEIDENTIFIER NOT NULL PRIMARY KEY,
    [ModuleID] INT NOT NULL,
    [Property] NVARCHAR(255) NOT NULL,
    [Unit] NVARCHAR(50) NULL,
    [OrderNumber] INT NOT NULL,
    [PropertyType] NVARCHAR(50) NULL,
    [PropertyDef] NVARCHAR(MAX) NULL,
    [Position] NVARCHAR(50) NULL,
    [ShowPropertyName] BIT NOT NULL
);

CREATE TABLE [dbo].[torreNexPropertyValues] (
    [Guid] UNIQUEIDENTIFIER NOT NULL PRIMARY KEY,
    [ModuleID] INT NOT NULL,
    [ItemID] INT NOT NULL,
    [PropertyGuid] UNIQUEIDENTIFIER NOT NULL,
    [PropertyValue] NVARCHAR(MAX) NULL
);

CREATE TABLE [dbo].[torreNexComments] (
    [BlogCommentID] INT IDENTITY(1,1) NOT NULL PRIMARY KEY,
    [ModuleID] INT NOT NULL,
    [IsPublished] BIT NOT NULL,
    [DateCreated] DATETIME NOT NULL
);

CREATE TABLE [dbo].[torreNexStats] (
    [ModuleID] INT NOT NULL PRIMARY KEY,
    [EntryCount] INT NOT NULL,
    [CommentCount] INT NOT NULL,
    [TrackBackCount] INT NOT NULL,
    [ModuleGuid] UNIQUEIDENTIFIER NULL
);

CREATE TABLE [dbo].[mp_Modules] (
    [ModuleID] INT IDENTITY(1,1) NOT NULL PRIMARY KEY,
    [SiteID] INT NULL,
    [ModuleDefID] INT NOT NULL,
    [ModuleTitle] NVARCHAR(255) NULL,
    [AuthorizedEditRoles] NVARCHAR(MAX) NULL,
    [CacheTime] INT NOT NULL,
    [ShowTitle] BIT NULL,
    [EditUserID] INT NOT NULL,
    [AvailableForMyPage] BIT NOT NULL,
    [AllowMultipleInstancesOnMyPage] BIT NOT NULL,
    [Icon] NVARCHAR(255) NULL,
    [CreatedByUserID] INT NULL,
    [CreatedDate] DATETIME NULL,
    [CountOfUseOnMyPage] INT NOT NULL,
    [Guid] UNIQUEIDENTIFIER NULL,
    [FeatureGuid] UNIQUEIDENTIFIER NULL,
    [SiteGuid] UNIQUEIDENTIFIER NULL,
    [EditUserGuid] UNIQUEIDENTIFIER NULL,
    [HideFromUnAuth] BIT NOT NULL,
    [HideFromAuth] BIT NOT NULL,
    [ViewRoles] NVARCHAR(MAX) NULL,
    [DraftEditRoles] NVARCHAR(MAX) NULL
);
