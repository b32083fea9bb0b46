SELECT IdAna, IdScheda, Data, Quest_4, Quest_4_op, IpoSintDim, IpoAsintDim FROM Ipoglicemia WHERE IdAna = :IdAna AND IdScheda = :IdScheda ORDER BY Data
