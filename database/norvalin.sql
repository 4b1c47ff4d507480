-- Norvalin 的 MariaDB 数据库结构：数据表、存储过程、newid() 函数与首个管理员（admin/admin）。
-- 由 scripts/start.sh 在新建的 utf8mb4 数据库中执行。

CREATE TABLE Admin (
  ID INT AUTO_INCREMENT PRIMARY KEY,
  Account VARCHAR(50),
  Password VARCHAR(100)
);

CREATE TABLE SposArticleCategory (
  ID INT AUTO_INCREMENT PRIMARY KEY,
  ParentID INT,
  Name VARCHAR(255),
  TypeID INT,
  SortID INT
);

CREATE TABLE SposArticleTag (
  ID INT AUTO_INCREMENT PRIMARY KEY,
  SposArticleID INT,
  TagName VARCHAR(255),
  SearchNum INT
);

CREATE TABLE SposArticle (
  ID INT AUTO_INCREMENT PRIMARY KEY,
  CategoryID INT,
  Title VARCHAR(255),
  Content TEXT,
  Pic VARCHAR(255),
  CreateDT DATETIME,
  DataSource VARCHAR(255),
  Author VARCHAR(255),
  IsTop BOOL,
  IsUser BOOL,
  UpdateDT DATETIME,
  UpdateUserID INT,
  UserID INT,
  ChkHot INT,
  BrowseHot INT
);

-- 链接列表的查询条件写作 Title，由 SiteName 生成
CREATE TABLE SiteLinks (
  ID INT AUTO_INCREMENT PRIMARY KEY,
  SiteName VARCHAR(255),
  SiteLogo VARCHAR(255),
  SiteDisc TEXT,
  SiteURL VARCHAR(255),
  IsPic BOOL,
  IsVisible BOOL,
  SortID INT,
  Title VARCHAR(255) AS (SiteName) VIRTUAL
);

CREATE TABLE Spos (
  ID INT AUTO_INCREMENT PRIMARY KEY,
  CategoryIDs VARCHAR(255),
  LocalCategoryIDs VARCHAR(255),
  SposFunctionCategoryIDs VARCHAR(255),
  OtherCategoryIDs VARCHAR(255),
  CategoryName TEXT,
  LocalCategoryName TEXT,
  SposFunctionCategoryName TEXT,
  OtherCategoryName TEXT,
  Pic VARCHAR(255),
  Title VARCHAR(255),
  Title2 VARCHAR(255),
  Content TEXT,
  TogethersSposStuffIDs TEXT,
  AccessoriesSposStuffIDs TEXT,
  SeasoningSposStuffIDs TEXT,
  Features TEXT,
  SposTechnology TEXT,
  MakeMethods TEXT,
  CreateDT DATETIME,
  FitSeason VARCHAR(255),
  FitTime VARCHAR(255),
  OtherContent TEXT,
  DataSource VARCHAR(255),
  Author VARCHAR(255),
  IsUser BOOL,
  IsIndexPic BOOL,
  IsTop BOOL,
  UpdateDT DATETIME,
  UpdateUserID INT,
  UserID INT,
  Taste VARCHAR(255),
  ProductionTime VARCHAR(255),
  IsFeatures BOOL,
  ChkHot INT,
  BrowseHot INT
);

CREATE TABLE SposCategory (
  ID INT AUTO_INCREMENT PRIMARY KEY,
  ParentID INT,
  Name VARCHAR(255),
  NickName VARCHAR(255),
  TypeID INT,
  SortID INT
);

CREATE TABLE SposLocalCategory (
  ID INT AUTO_INCREMENT PRIMARY KEY,
  CategoryID INT,
  ParentID INT,
  Name VARCHAR(255),
  NickName VARCHAR(255),
  TypeID INT,
  SortID INT
);

CREATE TABLE SposFunctionCategory LIKE SposLocalCategory;

CREATE TABLE SposOtherCategory LIKE SposLocalCategory;

CREATE TABLE SposNutritionType (
  ID INT AUTO_INCREMENT PRIMARY KEY,
  ParentID INT,
  Name VARCHAR(255),
  TypeID INT,
  SortID INT
);

CREATE TABLE SposStuffType LIKE SposNutritionType;

CREATE TABLE SposNutrition (
  ID INT AUTO_INCREMENT PRIMARY KEY,
  SposNutritionTypeID INT,
  Name VARCHAR(255),
  NickName VARCHAR(255),
  Abstract TEXT,
  Content TEXT,
  HistoryFound TEXT,
  MetabolicAbsorption TEXT,
  PhysiologicalFunction TEXT,
  NormalNeed TEXT,
  ExcessivePerformance TEXT,
  Deficiency TEXT,
  FoodSources TEXT,
  RelatedGroups TEXT,
  Other TEXT,
  Pic VARCHAR(255),
  ExtendedAttributes TEXT,
  TypeID INT,
  SortID INT,
  SortEnID VARCHAR(255),
  CreateDT DATETIME
);

CREATE TABLE SposStuff (
  ID INT AUTO_INCREMENT PRIMARY KEY,
  SposStuffTypeID INT,
  Name VARCHAR(255),
  NickName VARCHAR(255),
  Content TEXT,
  NutritionalAnalysis TEXT,
  RelatedGroups TEXT,
  Tips TEXT,
  GramsFood TEXT,
  TherapeuticCffect TEXT,
  Nutrients TEXT,
  Other TEXT,
  ExtendedAttributes TEXT,
  TypeID INT,
  Pic VARCHAR(255),
  SortID INT
);

CREATE TABLE SposTag (
  ID INT AUTO_INCREMENT PRIMARY KEY,
  SposID INT,
  TagName VARCHAR(255),
  SearchNum INT
);

DELIMITER //

-- 首页随机排序用的 order by newid()
CREATE FUNCTION newid() RETURNS CHAR(36) NOT DETERMINISTIC NO SQL
RETURN UUID()//

-- 分页：返回第 PageIndex 页（从1起）的记录；IsReCount 为真时再返回一行总数 Total。
-- 在 NO_BACKSLASH_ESCAPES 下创建，strWhere 中的反斜杠才如 SQL Server 一样是普通字符
SET @createSqlMode = @@sql_mode, sql_mode = CONCAT(@@sql_mode, ',NO_BACKSLASH_ESCAPES')//
CREATE PROCEDURE UP_GetRecordByPageOrder(IN tblName VARCHAR(255), IN fldName TEXT, IN OrderfldName VARCHAR(255),
  IN PageSize INT, IN PageIndex INT, IN IsReCount BOOL, IN OrderType BOOL, IN strWhere TEXT)
BEGIN
  DECLARE whereSql TEXT DEFAULT '';
  DECLARE Total INT;
  IF TRIM(IFNULL(strWhere, '')) <> '' THEN
    SET whereSql = CONCAT(' where ', strWhere);
  END IF;
  SET @pageSql = CONCAT('select ', fldName, ' from ', tblName, whereSql, ' order by ', OrderfldName,
    IF(OrderType, ' desc', ' asc'), ' limit ? offset ?');
  SET @pageRows = PageSize, @pageOffset = PageSize * (GREATEST(PageIndex, 1) - 1);
  PREPARE pageStmt FROM @pageSql;
  EXECUTE pageStmt USING @pageRows, @pageOffset;
  DEALLOCATE PREPARE pageStmt;
  IF IsReCount THEN
    SET @countSql = CONCAT('select count(*) into @pageTotal from ', tblName, whereSql);
    PREPARE countStmt FROM @countSql;
    EXECUTE countStmt;
    DEALLOCATE PREPARE countStmt;
    SET Total = @pageTotal;
    SELECT Total;
  END IF;
END//
SET sql_mode = @createSqlMode//

-- 管理员登录：帐号与（已加密的）密码相符时 RetID 为其 ID，否则为 0
CREATE PROCEDURE Norvalin_AdminLogin(OUT RetID INT, IN Account VARCHAR(50), IN Password VARCHAR(100))
BEGIN
  SELECT IFNULL(MAX(a.ID), 0) INTO RetID FROM Admin a WHERE a.Account = Account AND a.Password = Password;
END//

DELIMITER ;

INSERT INTO Admin (Account, Password) VALUES ('admin', '8C6976E5B5410415BDE908BD4DEE15DFB167A9C873FC4BB8A81F6F2AB448A918');
