using System;
using TMPro;

/// <summary>
/// Serializable lets Unity store and edit these public fields.
/// </summary>
[Serializable]
public class QuestionData{


	public int id;
	public string question;
	public AnswerData[] reponses;
	public int correct;	// defini l'id de la reponse correct
	public string feedback;
}
