-- Las cuatro tablas que ApiDbContext mapea (PostgreSQL en lugar de SQL Server).
CREATE TABLE "ACC_ClienteCasa" (
    "Id" serial PRIMARY KEY,
    "ClienteNro" int,
    "ClienteNombre" text,
    "CUIT" text,
    "CasaNro" text,
    "CasaNombre" text,
    "Jurisdiccion" int,
    "Zona" int,
    "Supervisor" text,
    "Direccion" text,
    "Estado" boolean,
    "Falta" timestamp
);

CREATE TABLE "ACC_GerentesZonales" (
    "Id" serial PRIMARY KEY,
    "Legajo" text,
    "Nombre" text,
    "Zona" int NOT NULL,
    "Email" text
);

CREATE TABLE "ACC_Supervisores" (
    "Id" serial PRIMARY KEY,
    "Legajo" text,
    "Nombre" text,
    "Zona" int NOT NULL,
    "Email" text
);

CREATE TABLE "Usuario" (
    "Id" serial PRIMARY KEY,
    "Nombre" text,
    "Email" text,
    "Roles" text
);
