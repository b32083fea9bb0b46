-- First-degree relatives (GradoParentela 1) with type 2 diabetes.
SELECT COUNT(*) FROM AnamnesiFamiliare WHERE IdAna = :IdAna AND GradoParentela = 1 AND TipoDiabete = 2
