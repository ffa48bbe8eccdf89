-- The site's tables, for PostgreSQL. Run once on an empty database (run.sh does it when the database is missing).
-- The registration form sends the birth date as dd-MM-yyyy.
ALTER DATABASE onlinetest SET DateStyle = 'ISO, DMY';

CREATE TABLE users (
    user_id serial PRIMARY KEY,
    first_name varchar(50) NOT NULL,
    last_name varchar(50) NOT NULL,
    username varchar(50) NOT NULL UNIQUE,
    password varchar(100) NOT NULL,
    email varchar(100) NOT NULL UNIQUE,
    birthdate date NOT NULL,
    qualification varchar(50) NOT NULL,
    gender varchar(10) NOT NULL,
    country varchar(50) NOT NULL,
    profile_image varchar(100) NOT NULL,
    account_block boolean NOT NULL DEFAULT false
);

CREATE TABLE admin (
    admin_id serial PRIMARY KEY,
    username varchar(50) NOT NULL UNIQUE,
    password varchar(100) NOT NULL
);

CREATE TABLE subjects (
    subject_id serial PRIMARY KEY,
    subject_name varchar(100) NOT NULL,
    subject_info text NOT NULL
);

CREATE TABLE materials (
    materials_id serial PRIMARY KEY,
    fk_subject_id int NOT NULL REFERENCES subjects,
    materials_title varchar(200) NOT NULL,
    materials_link varchar(500) NOT NULL
);

CREATE TABLE faculty (
    faculty_id serial PRIMARY KEY,
    username varchar(50) NOT NULL UNIQUE,
    password varchar(100) NOT NULL,
    fk_subject_id int NOT NULL REFERENCES subjects,
    account_block boolean NOT NULL DEFAULT false
);

CREATE TABLE forgot_password_users (
    user_id int NOT NULL REFERENCES users,
    first_name varchar(50) NOT NULL,
    last_name varchar(50) NOT NULL,
    email varchar(100) NOT NULL,
    link_id varchar(32) PRIMARY KEY,
    ResetRequestDateTime timestamp NOT NULL,
    ResetRequestExpire timestamp NOT NULL
);
