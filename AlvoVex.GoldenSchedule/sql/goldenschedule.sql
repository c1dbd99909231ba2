-- Schema of the schedule's MySQL storage (provider "MySQLByteFX"): one row per event, with the
-- columns that Business.Event writes and EventGenerator reads. Run as the server's administrator:
-- mariadb < goldenschedule.sql
CREATE DATABASE IF NOT EXISTS goldenschedule;
CREATE USER IF NOT EXISTS 'goldenschedule'@'localhost' IDENTIFIED BY 'goldenschedule';
CREATE USER IF NOT EXISTS 'goldenschedule'@'127.0.0.1' IDENTIFIED BY 'goldenschedule';
GRANT ALL ON goldenschedule.* TO 'goldenschedule'@'localhost';
GRANT ALL ON goldenschedule.* TO 'goldenschedule'@'127.0.0.1';
USE goldenschedule;

CREATE TABLE IF NOT EXISTS event (
	id INT NOT NULL AUTO_INCREMENT PRIMARY KEY,
	name VARCHAR(255) NOT NULL DEFAULT '',
	owner VARCHAR(100) NOT NULL,
	description TEXT,
	remark TEXT,
	begindate DATETIME NOT NULL,
	enddate DATETIME NULL,
	is_endless TINYINT(1) NOT NULL DEFAULT 0,
	time TIME NOT NULL,
	duration DOUBLE NOT NULL DEFAULT 0,
	repeat_every INT NOT NULL DEFAULT 0,
	periodicity INT NOT NULL DEFAULT 0,
	month INT NOT NULL DEFAULT 0,
	day_of_week_order INT NOT NULL DEFAULT 0,
	day_of_week INT NOT NULL DEFAULT 0,
	day INT NOT NULL DEFAULT 0,
	forecolor VARCHAR(50) NOT NULL DEFAULT '',
	backcolor VARCHAR(50) NOT NULL DEFAULT '',
	INDEX (owner)
) DEFAULT CHARSET=utf8mb4;
