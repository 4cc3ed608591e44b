CREATE TABLE kompletacja (
    Id int NOT NULL,
    Lp int NOT NULL,
    TypDokumentu int,
    Ilosc numeric(18, 4),
    IloscKompletacja numeric(18, 4),
    IloscJm numeric(18, 4),
    CenaNettoPoRabacie numeric(18, 4),
    CenaBruttoPoRabacie numeric(18, 4),
    NumerPelny nvarchar(50) NOT NULL,
    TowarNazwa nvarchar(100),
    KodKreskowy nvarchar(50),
    TowarSymbol nvarchar(50),
    Kontrahent nvarchar(40),
    StatusDok tinyint,
    PRIMARY KEY (NumerPelny, Lp)
)
