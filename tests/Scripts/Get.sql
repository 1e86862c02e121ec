 
	
SELECT Id
  FROM Budget 

