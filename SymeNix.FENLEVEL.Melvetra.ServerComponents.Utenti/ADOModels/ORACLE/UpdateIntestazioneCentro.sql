UPDATE Centri SET IntestazioneRtf = :IntestazioneRtf, IntestazioneText = :IntestazioneText WHERE IdCentro = :IdCentro
