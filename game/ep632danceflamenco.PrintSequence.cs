/*
 * Prints debug text to the Unity console. printdancesequence builds one string that lists each
 * element of dancesequence as an assignment line, with a separator taken from characters 1 and 2
 * of breakextractiontext.text. printtest prints those same two characters between markers.
 */
using System;
using Boo.Lang.Runtime;
using UnityScript.Lang;

public partial class ep632danceflamenco : UnityEngine.MonoBehaviour
{
	public void printtest()
	{
		string message = default(string);
		message = RuntimeServices.op_Addition(RuntimeServices.op_Addition(RuntimeServices.op_Addition("break", (object)breakextractiontext.text[1]), (object)breakextractiontext.text[2]), "break");
		UnityEngine.MonoBehaviour.print((object)message);
	}

	public void printdancesequence()
	{
		int index = 0;
		string output = default(string);
		string lineBreak = default(string);
		// Both calls read breakextractiontext.text at run time, so that text needs at least three
		// characters or the indexing throws.
		lineBreak = RuntimeServices.op_Addition(RuntimeServices.op_Addition(string.Empty, (object)breakextractiontext.text[1]), (object)breakextractiontext.text[2]);
		output = string.Empty;
		output = RuntimeServices.op_Addition(RuntimeServices.op_Addition(RuntimeServices.op_Addition(output, "//DANCESEQUENCE!!!!!!!!!!!"), lineBreak), lineBreak);
		for (index = 0; index < Extensions.get_length((Array)this.dancesequence); index++)
		{
			// For an array {5, 7}, the header is followed by "dancesequence[0]=5;" and
			// "dancesequence[1]=7;", with each line ending in the separator.
			string entry = RuntimeServices.op_Addition(RuntimeServices.op_Addition(RuntimeServices.op_Addition(output, "dancesequence["), (object)index), "]=");
			int[] sequence = this.dancesequence;
			output = RuntimeServices.op_Addition(RuntimeServices.op_Addition(RuntimeServices.op_Addition(entry, (object)sequence[RuntimeServices.NormalizeArrayIndex((Array)sequence, index)]), ";"), lineBreak);
		}
		// Printing once at the end sends the whole sequence as a single console entry.
		UnityEngine.MonoBehaviour.print((object)output);
	}
}
