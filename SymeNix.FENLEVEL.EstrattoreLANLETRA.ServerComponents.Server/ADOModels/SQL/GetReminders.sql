SELECT IdAna, IdValore, Data, RangeMin, RangeMax FROM ReminderDati WHERE IdAna = @IdAna AND (@DataDa IS NULL OR Data >= @DataDa) AND (@DataA IS NULL OR Data <= @DataA) ORDER BY Data
