/*
 * Input payload that sends a list of cards as presents, with a title, a message, an expiration
 * time and a flag for bypassing the present box limit.
 */
using System.Collections.Generic;

 namespace FOX3api
{
	public class CardPresentInDto : BaseInputDto
	{
		public bool bypassPresentBoxLimit {get;set;}
		public List<CardPresent> cards {get;set;}
		public long expirationTime {get;set;}
		public string message {get;set;}
		public string title {get;set;}
	}
 }
