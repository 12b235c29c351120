-- The questionnaire's database, as the mapping in Entities.cs names it (SQL Server).
CREATE TABLE dbo.QuestionType (
	typeId decimal(18,0) IDENTITY(1,1) NOT NULL PRIMARY KEY,
	typeName varchar(128) NOT NULL
);

CREATE TABLE dbo.Question (
	questionId decimal(18,0) IDENTITY(1,1) NOT NULL PRIMARY KEY,
	typeId decimal(18,0) NULL REFERENCES dbo.QuestionType (typeId),
	questionName varchar(128) NULL,
	questionScroe int NULL,
	isMultSele bit NULL
);

CREATE TABLE dbo.Options (
	optionId decimal(18,0) IDENTITY(1,1) NOT NULL PRIMARY KEY,
	questionId decimal(18,0) NULL REFERENCES dbo.Question (questionId),
	optionName varchar(128) NOT NULL,
	optionScroe int NULL
);

CREATE TABLE dbo.Users (
	userId decimal(18,0) IDENTITY(1,1) NOT NULL PRIMARY KEY,
	nickname varchar(32) NULL,
	sex bit NULL,
	age int NULL,
	[work] varchar(128) NULL,
	internetTime varchar(128) NULL
);

CREATE TABLE dbo.UserAnswer (
	answerId decimal(18,0) IDENTITY(1,1) NOT NULL PRIMARY KEY,
	userId decimal(18,0) NULL REFERENCES dbo.Users (userId),
	optionId decimal(18,0) NULL REFERENCES dbo.Options (optionId),
	testDate datetime NULL
);

-- One row per answer, with its user, the chosen option, its question and the question's type.
CREATE VIEW dbo.AnswerView AS
SELECT u.userId, u.nickname, u.sex, u.age, u.[work], u.internetTime, a.testDate,
	t.typeName, q.questionId, q.questionName, o.optionName, a.optionId, t.typeId
FROM dbo.UserAnswer a
	INNER JOIN dbo.Users u ON u.userId = a.userId
	INNER JOIN dbo.Options o ON o.optionId = a.optionId
	INNER JOIN dbo.Question q ON q.questionId = o.questionId
	INNER JOIN dbo.QuestionType t ON t.typeId = q.typeId;
