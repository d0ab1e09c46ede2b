/*
 * Reads one value from an INI-style text file by scanning its lines, with no caching between
 * calls. With a null section it instead collects every section name from "[...]" header lines.
 * Otherwise it finds the header whose trimmed name equals the section, then the first following
 * "key=value" line whose text before '=' equals the key exactly, stopping at the next header. The
 * result goes out through ret_string, and the return value is its length.
 */
using System;

namespace BrasaTec.LegacyIO
{
/// <summary>
/// Summary description for INI.
/// </summary>
public class INI
{
public INI()
{
}

public int GetPrivateProfileString(string section,string key, string default_string,ref string ret_string,
 string ini_file)
{
   int LINE_LENGTH = 0; 

   Boolean in_section = false;
   Boolean key_found = false;

   string line_buffer="";
   string line_check="";

   string trim_chars = "[]";
   char[] trim_chars_array = {Convert.ToChar(32),Convert.ToChar(34)};

   try 
   {
     ret_string=default_string;

     // If the file is absent or the default or key is empty, ret_string keeps the default but the
     // return value stays 0.
     if ( System.IO.File.Exists( ini_file ) && 
	  default_string.Length > 0 && key.Length > 0 )
     {
	 // Starting from the default's length means a section or key that is not found still returns
	 // the default and its length.
	 LINE_LENGTH = ret_string.Length;

	 using (System.IO.StreamReader ini_stream = System.IO.File.OpenText(ini_file))

	  if ( ini_stream != null )
	  {
	    if ( section==null )
	    {
		line_buffer = "default";
		while (line_buffer!=null)
		{
		  line_buffer = ini_stream.ReadLine();
		  if (line_buffer != null && line_buffer.StartsWith("["))
		  {
		    if (!in_section)
		    {
			ret_string ="";
			in_section=true;
		    } //else not first line for section
		    // Brackets are trimmed and a comma is appended to each name, so headers "[Main]" and
		    // "[Setup]" give "Main,Setup,".
		    ret_string = ret_string + line_buffer.Trim(trim_chars.ToCharArray()) + ",";
		  }
		}

		LINE_LENGTH = ret_string.Length;
				
	    }
	    else   //else read other data
	    {
		while (!in_section)
		{
		  line_buffer = ini_stream.ReadLine();
		  if (line_buffer.StartsWith("["))
		  {
		    line_buffer = line_buffer.Trim();
		    line_check = line_buffer.Trim(trim_chars.ToCharArray());

		    if (line_check==section)
		    {
			in_section=true;
		    } //else not right section
		  } //else comment or key line
		}  //while(in_section)
		
		if (in_section)
		{
		  key_found=false;
		  in_section=false;

		  line_buffer="default";
		  // Stopping at the next "[" header keeps keys of later sections from matching.
		  while (!key_found && !in_section && line_buffer!=null)
		  {
		    line_buffer = ini_stream.ReadLine();

		    if (line_buffer.StartsWith("["))
		    {
			in_section=true;
		    }
		    else
		    {
			if (line_buffer.IndexOf("=")!=-1)
			{
			  line_check = line_buffer.Substring(0,line_buffer.IndexOf("="));
			}

			if (line_check==key)
			{
			  key_found = true;
			}
		     }
		   }

		   if (key_found)
		   {
		     // For "Port= \"COM1\"" the text after '=' is " \"COM1\"", which trims to "COM1" once
		     // spaces and double quotes are removed.
		     ret_string = line_buffer.Substring(line_buffer.IndexOf("=")+1).Trim();
                         ret_string = ret_string.Trim(trim_chars_array);   //trim space and quote

		     LINE_LENGTH = ret_string.Length;
		   }
		}
	    }  //endif
	  }
     }

   }
   catch {};
 
   return LINE_LENGTH;
}

public int WritePrivateProfileString(string section,string key, string default_string,ref string ret_string,
 string ini_file)
{
   return 0;
}


}  //end INI class
}
