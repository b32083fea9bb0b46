SELECT IdAna, IdScheda, Data, N_IpoGrave, Data_Episodio FROM IpoglicemiaGrave WHERE IdAna = @IdAna AND IdScheda = @IdScheda ORDER BY Data_Episodio
