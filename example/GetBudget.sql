SELECT Id, Name
FROM Budget
WHERE Id = @id
