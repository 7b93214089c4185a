-- The online ranking: one row a cleared run (score, time in seconds, nick).
CREATE DATABASE IF NOT EXISTS shooter;
CREATE USER IF NOT EXISTS 'shooter'@'%' IDENTIFIED BY 'shooter_pw';
CREATE USER IF NOT EXISTS 'shooter'@'localhost' IDENTIFIED BY 'shooter_pw';
GRANT ALL PRIVILEGES ON shooter.* TO 'shooter'@'%';
GRANT ALL PRIVILEGES ON shooter.* TO 'shooter'@'localhost';
CREATE TABLE IF NOT EXISTS shooter.ranking (
    id INT AUTO_INCREMENT PRIMARY KEY,
    score INT NOT NULL,
    time INT NOT NULL,
    nick VARCHAR(64) NOT NULL
);
