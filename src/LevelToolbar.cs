/*
 * Toolbar type with five private handlers whose bodies are empty.
 */
using UnityEngine;

public class LevelToolbar : IToolbar 
{
	void onRecruit()
	{
	}

	void onVeteran()
	{

	}

	void onSergeant()
	{

	}

	void onOfficer()
	{

	}

	void onDoom()
	{

	}
}
