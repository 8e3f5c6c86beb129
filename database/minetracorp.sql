-- The corporate projects database (MinetraCorp.sys names it): the projects and who may open them,
-- in the plainest form that AuditaNET's CLS_Functions reads.

-- DBPROJECTS: one row per project (PROJECTID, shown by PROJECTNAME, permitted by PROJECTKEY) with
-- the server, login, password (encrypted with the settings' key) and database of each of its three
-- databases, read by CLS_Project.GetEntityObjectDecrypt (Id is the project's id).
CREATE TABLE DBPROJECTS (
    PROJECTID INT NOT NULL PRIMARY KEY,
    PROJECTNAME NVARCHAR(200) NULL,
    PROJECTKEY NVARCHAR(50) NULL,
    Id INT NULL,
    ConfigurationName NVARCHAR(200) NULL,
    EbookServer NVARCHAR(200) NULL,
    EbookUser NVARCHAR(100) NULL,
    EbookPassword NVARCHAR(400) NULL,
    EbookDatabase NVARCHAR(100) NULL,
    EstuderServer NVARCHAR(200) NULL,
    EstuderUser NVARCHAR(100) NULL,
    EstuderPassword NVARCHAR(400) NULL,
    EstuderDatabase NVARCHAR(100) NULL,
    PasswordServer NVARCHAR(200) NULL,
    PasswordUser NVARCHAR(100) NULL,
    PasswordPassword NVARCHAR(400) NULL,
    PasswordDatabase NVARCHAR(100) NULL
);

-- The users' permits on projects, directly (by initials) or through their groups.
CREATE TABLE DBPROJECTPERMIT (PROJECTKEY NVARCHAR(50) NULL, INICIALES NVARCHAR(50) NULL, PERMIT BIT NULL);
CREATE TABLE DBREL_GROUP_USER (GROUP_NAME NVARCHAR(100) NULL, INICPW NVARCHAR(50) NULL);
CREATE TABLE DBPROJECT_PERMIT_GROUPS (PROJECT_CODE NVARCHAR(50) NULL, PERMIT BIT NULL, GROUP_CODE NVARCHAR(100) NULL);
