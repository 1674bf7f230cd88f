/*
 * Loads a TextAsset from Resources and replaces csvDatas with one comma-split field array per
 * line; quotes get no special handling.
 */
using UnityEngine;
using System.Collections.Generic;
using System.IO;

public class CSVReader : MonoBehaviour {
	public List<string[]> csvDatas = new List<string[]>();

	public void CSVRead(string FileName) {
		csvDatas.Clear();

		TextAsset csvFile = Resources.Load(FileName) as TextAsset;
		StringReader reader = new StringReader(csvFile.text);

		while(reader.Peek() > -1) {
			string line = reader.ReadLine();
			csvDatas.Add(line.Split(','));
		}
	}
};
