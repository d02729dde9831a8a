-- Tabelas e colunas que o launcher usa no banco de dados do jogo (SQL Server).
-- Os valores padrão deixam uma conta recém-criada pelo Registro abrir todas as janelas.

CREATE TABLE dbo.MEMB_INFO (
    memb___id varchar(10)    NOT NULL PRIMARY KEY,
    memb__pwd varchar(20)    NOT NULL,
    memb_name varchar(50)    NOT NULL,
    mail_addr varchar(50)    NOT NULL,
    fpas_ques varchar(100)   NOT NULL,
    fpas_answ varchar(50)    NOT NULL,
    sno__numb char(18)       NOT NULL,
    mail_chek tinyint        NOT NULL DEFAULT 0,
    bloc_code tinyint        NOT NULL DEFAULT 0,
    bloc_date datetime       NULL,
    appl_days datetime       NOT NULL DEFAULT GETDATE(),
    Saldo     decimal(18, 2) NOT NULL DEFAULT 0,
    Points    int            NOT NULL DEFAULT 0
);

CREATE TABLE dbo.MEMB_STAT (
    memb___id   varchar(10) NOT NULL PRIMARY KEY,
    ConnectStat tinyint     NOT NULL DEFAULT 0,
    IP          varchar(15) NULL,
    ConnectTM   datetime    NOT NULL DEFAULT GETDATE(),
    vip         int         NOT NULL DEFAULT 0,
    EnddateVIP  datetime    NOT NULL DEFAULT GETDATE()
);

CREATE TABLE dbo.MEMB_NEW (
    memb___id varchar(10) NOT NULL PRIMARY KEY,
    Cash      int         NOT NULL DEFAULT 0,
    Comprado  int         NOT NULL DEFAULT 0
);
GO

CREATE SCHEMA WebzenSchema;
GO

CREATE TABLE WebzenSchema.OrderTransactions (
    OrderNumber        varchar(16) NOT NULL PRIMARY KEY,
    AccountID          varchar(10) NOT NULL,
    RequestProductName varchar(50) NOT NULL
);

CREATE TABLE WebzenSchema.WCOrderItems (
    OrderNumber varchar(16) NOT NULL,
    ItemType    int         NOT NULL,
    ItemIndex   int         NOT NULL,
    ItemName    varchar(50) NOT NULL
);
