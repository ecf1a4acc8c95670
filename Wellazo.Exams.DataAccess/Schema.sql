-- Question bank schema (SQLite): the 8 tables of ExamDbContext's model, created in a new database
-- file by SqliteCreateDatabaseIfNotExists. Column names and types are those Entity Framework maps
-- the entities to (navigation X -> column X_Id; Note -> Note_* columns of Questions).

CREATE TABLE "Knowledges" (
    "Id" uniqueidentifier NOT NULL PRIMARY KEY,
    "Name" nvarchar,
    "SourceCode" nvarchar,
    "Parent_Id" uniqueidentifier REFERENCES "Knowledges" ("Id")
);

CREATE TABLE "subjects" (
    "Id" uniqueidentifier NOT NULL PRIMARY KEY,
    "Name" nvarchar,
    "OldCode" nvarchar,
    "Order" int NOT NULL,
    "Root_Id" uniqueidentifier REFERENCES "Knowledges" ("Id")
);

CREATE TABLE "QuestionTypes" (
    "Id" uniqueidentifier NOT NULL PRIMARY KEY,
    "No" int NOT NULL,
    "Name" nvarchar,
    "DifferentBySubjet" bit NOT NULL,
    "IsOperationType" bit NOT NULL,
    "Difficulty" int NOT NULL,
    "Order" int NOT NULL,
    "OldCode" nvarchar,
    "WithAttachment" bit NOT NULL,
    "ExamStartButtomText" nvarchar,
    "ExeFileName" nvarchar,
    "ScoreType" nvarchar,
    "WrapperType" bit NOT NULL
);

CREATE TABLE "Questions" (
    "Id" uniqueidentifier NOT NULL PRIMARY KEY,
    "Title" nvarchar,
    "SourceNo" nvarchar,
    "Answer" nvarchar,
    "SourceAttach" blob,
    "Comment" nvarchar,
    "Keyword" nvarchar,
    "AnswerAttach" blob,
    "ExtractionTimes" int NOT NULL,
    "ErrorTimes" int NOT NULL,
    "Difficulty" int NOT NULL,
    "Collected" bit NOT NULL,
    "Demo" nvarchar,
    "LastDateTime" datetime NOT NULL,
    "Analyse" nvarchar,
    "UseHtml" bit NOT NULL,
    "QuestionScore" int NOT NULL,
    "Score" decimal(18,2) NOT NULL,
    "DefaultSetNo" int NOT NULL,
    "GradeScore" decimal(18,2) NOT NULL,
    "Flag" int NOT NULL,
    "StudentAnswer" nvarchar,
    "Note_Title" nvarchar,
    "Note_Content" nvarchar,
    "Note_CreateDate" datetime NOT NULL,
    "Note_Times" int NOT NULL,
    "Knowledge_Id" uniqueidentifier REFERENCES "Knowledges" ("Id"),
    "PrevQuestion_Id" uniqueidentifier REFERENCES "Questions" ("Id"),
    "QuestionType_Id" uniqueidentifier REFERENCES "QuestionTypes" ("Id"),
    "Subject_Id" uniqueidentifier REFERENCES "subjects" ("Id")
);

CREATE TABLE "PaperSolutions" (
    "Id" uniqueidentifier NOT NULL PRIMARY KEY,
    "ExamTimeSpan" int NOT NULL,
    "Name" nvarchar,
    "ProductId" uniqueidentifier NOT NULL,
    "SubjectCode" nvarchar,
    "StudentExamNo" nvarchar
);

CREATE TABLE "SolutionQuestionTypes" (
    "Id" uniqueidentifier NOT NULL PRIMARY KEY,
    "Order" int NOT NULL,
    "Score" real NOT NULL,
    "Count" int NOT NULL,
    "TotalCount" int NOT NULL,
    "Difficulty" int NOT NULL,
    "QuestionType_Id" uniqueidentifier REFERENCES "QuestionTypes" ("Id"),
    "Solution_Id" uniqueidentifier REFERENCES "PaperSolutions" ("Id"),
    "Subject_Id" uniqueidentifier REFERENCES "subjects" ("Id")
);

CREATE TABLE "SetNoInfos" (
    "Id" uniqueidentifier NOT NULL PRIMARY KEY,
    "No" int NOT NULL,
    "Order" int NOT NULL,
    "Question_Id" uniqueidentifier REFERENCES "Questions" ("Id")
);

CREATE TABLE "Historys" (
    "Id" uniqueidentifier NOT NULL PRIMARY KEY,
    "SetNo" int NOT NULL,
    "ExamTimes" int NOT NULL,
    "LastExamTime" datetime NOT NULL,
    "TotalScore" int NOT NULL,
    "LastScore" int NOT NULL,
    "VirtualExam" bit NOT NULL,
    "Question_Id" uniqueidentifier REFERENCES "Questions" ("Id")
);
