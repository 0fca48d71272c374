/*
 * Checks the INI parser's reading and writing: keys, values and trailing comments survive two
 * save-and-reload rounds unchanged. Lines without a key are dropped, a repeated key keeps its last
 * value, and missing or removed keys read as empty.
 */
using System;
using System.IO;
using UnityEngine;
using Xunit;

public class IniParserTests
{
	[Fact]
	public void WhatSaveWritesLoadsBackWithTheSameKeysValuesAndComments()
	{
		// Points the data path at a fresh temporary folder, so the file is absent before the first
		// save.
		Environment.SetEnvironmentVariable("UNITY_DATA_PATH", Directory.CreateTempSubdirectory("ini").FullName);
		iniParser ini = new iniParser();
		Assert.False(ini.DoesExist(IniFiles.AdConfig));
		ini.Set("BANNER_ADMOB", "100", "banner network");
		ini.Set("ITERSTITIAL_ADMOB", "40");
		for (int round = 0; round < 2; round++)
		{
			ini.save(IniFiles.AdConfig);
			Assert.True(ini.DoesExist(IniFiles.AdConfig));
			ini = new iniParser(new StringReader(File.ReadAllText(Path.Combine(Application.dataPath, "AdConfig.ini"))));
			Assert.Equal(2, ini.Count());
			Assert.Equal(new[] { "BANNER_ADMOB", "100", "banner network" }, ini.GetLine("BANNER_ADMOB"));
			Assert.Equal(new[] { "ITERSTITIAL_ADMOB", "40", "" }, ini.GetLine("ITERSTITIAL_ADMOB"));
		}
	}

	[Fact]
	public void LoadSkipsLinesWithoutAKeyAndTheLastDuplicateWins()
	{
		iniParser ini = new iniParser(new StringReader("no key here\n=value without key\nA=1 //first\nA=2 //second\nB=plain\n"));
		Assert.Equal(2, ini.Count());
		Assert.Equal(new[] { "A", "2", "second" }, ini.GetLine("A"));
		Assert.Equal(new[] { "B", "plain", "" }, ini.GetLine("B"));
		Assert.Equal("", ini.Get("missing"));
		// For a missing key GetLine returns a three-slot array of nulls, not empty strings.
		Assert.Equal(new string[3], ini.GetLine("missing"));
		ini.Remove("A");
		Assert.Equal(1, ini.Count());
		Assert.Equal("", ini.Get("A"));
	}
}
