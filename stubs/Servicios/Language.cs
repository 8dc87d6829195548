// Replacement for the Language localisation package: texts come from the tab-separated Resources/Idiomas file;
// the language last switched to is kept in PlayerPrefs and is the one in effect at the next launch.
using System;
using System.Collections.Generic;
using UnityEngine;

public enum LanguageCode
{
	EN,
	DE,
	ES,
	FR,
	KO,
	PT,
	RU,
	ZH
}

public static class Language
{
	const string clave = "Language";
	static string[] columnas;
	static Dictionary<string, string[]> textos;

	public static LanguageCode CurrentLanguage()
	{
		int indice = Array.IndexOf(Enum.GetNames(typeof(LanguageCode)), PlayerPrefs.GetString(clave));
		return indice >= 0 ? (LanguageCode)indice : LanguageCode.EN;
	}

	public static void SwitchLanguage(string code)
	{
		if (Array.IndexOf(Enum.GetNames(typeof(LanguageCode)), code) >= 0)
		{
			PlayerPrefs.SetString(clave, code);
		}
	}

	public static string Get(string key)
	{
		if (textos == null && !Cargar())
		{
			return key;
		}
		string[] fila;
		int columna = Array.IndexOf(columnas, CurrentLanguage().ToString());
		if (columna < 1 || !textos.TryGetValue(key, out fila) || columna >= fila.Length || fila[columna].Length == 0)
		{
			return key;
		}
		return fila[columna];
	}

	static bool Cargar()
	{
		TextAsset archivo = Resources.Load<TextAsset>("Idiomas");
		if (archivo == null)
		{
			return false;
		}
		string[] lineas = archivo.text.Replace("\r", "").Split('\n');
		columnas = lineas[0].Split('\t');
		textos = new Dictionary<string, string[]>();
		for (int i = 1; i < lineas.Length; i++)
		{
			string[] fila = lineas[i].Split('\t');
			if (fila[0].Length > 0)
			{
				textos[fila[0]] = fila;
			}
		}
		return true;
	}
}
