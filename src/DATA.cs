/*
 * Turns table rows, given as string arrays, into typed values by column name: ReadField maps each
 * header to its column index, then SetLine supplies each data row before the Read_ methods are
 * called on it. DATA is the base record that every table row class extends, keyed by code.
 */
using UnityEngine;
using System;
using System.Collections.Generic;
using System.Globalization;

public class DATA:ICloneable
{
	public int             code;

	/// <summary>
	/// MemberwiseClone is shallow, so list fields in subclasses stay shared between the copy and
	/// the original.
	/// </summary>
	public object Clone()
	{
		return this.MemberwiseClone();
	}
}

public class FieldReader
{
	private Dictionary<string, int> dic = new Dictionary<string, int>();
	private string[] lineCode;
	
	public bool IsValidField(){
		return ( dic.Count != 0 );		
	}
	
	/// <summary>
	/// Empty header cells are skipped but still advance the index; a repeated header makes
	/// Dictionary.Add throw.
	/// </summary>
	public void ReadField(string[] fieldLine){
		 
		int index = 0;
		foreach (string c in fieldLine ) {
			if ( c.Length > 0 ) {
				dic.Add(c, index);
			}
			index++;
		}
	}

	public void SetLine( string[] _lineCode ) {
		lineCode = _lineCode;
	}

	public string Get( string key ) {
		int index;
		// A missing column logs an error and yields an empty string, which every Read_ method
		// turns into 0 or false.
		if ( dic.TryGetValue( key, out index ) == false ) {
			Debug.LogError( "Table column not found! : " + key );
			return string.Empty;
		}
		string str = lineCode[ index ];
		return ReplaceESC( str );
	}

	public int Read_int( string key ) {
		string str = Get( key );
		return ( str.Length != 0 ) ? int.Parse( str ) : 0;
	}

	public uint Read_uint( string key ) {
		string str = Get( key );
		return ( str.Length != 0 ) ? uint.Parse( str ) : 0;
	}

	public short Read_short( string key ) {
		string str = Get( key );
		return ( str.Length != 0 ) ? short.Parse( str ) : (short)0;
	}

	public ushort Read_ushort( string key ) {
		string str = Get( key );
		return ( str.Length != 0 ) ? ushort.Parse( str ) : (ushort)0;
	}

	public float Read_float( string key ) {
		string str = Get( key );
		return ( str.Length != 0 ) ? float.Parse( str, CultureInfo.InvariantCulture ) : 0.0f;
	}

	public bool Read_intbool( string key ) {
		string str = Get( key );
		return ( str.Length != 0 ) ? int.Parse( str ) != 0 : false;
	}

	public bool Read_bool( string key ) {
		string str = Get( key );
		try {
			return ( str.Length != 0 ) ? int.Parse( str ) != 0 : false;
		} catch {
			Debug.LogWarning( "old bool format : " + key + "(" + str + ")" );
			return bool.Parse( str );
		}
	}

	public DateTime Read_DateTime( string key )
	{
		string str = Get ( key );
		return (str.Length != 0) ? DateTime.Parse (str) : new DateTime ();
	}

	public string ReplaceESC( string str ) {
		return str.Replace( @"\n", "\n" );
	}
}
