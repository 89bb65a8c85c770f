create table employeeInfo (id int primary key, name nvarchar(50), age int);
insert into employeeInfo (id, name, age) values
    (1, 'Zhang San', 25),
    (2, 'Li Si', 31),
    (3, 'Wang Wu', 28),
    (4, 'Zhao Liu', 42),
    (5, 'Sun Qi', 36),
    (6, 'Zhou Ba', 23);
