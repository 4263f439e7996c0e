/*
 * Times a span from construction to Stop and logs it in milliseconds, computed as ticks times 1000
 * over Stopwatch.Frequency. For example, 5,000,000 ticks at a frequency of 10,000,000 logs 500 ms.
 */
using UnityEngine;
using System.Diagnostics;

public class AVStopWatchProfiler  
{
	string m_Name;
	Stopwatch m_StopWatch = new Stopwatch();
	
	public AVStopWatchProfiler( string name )
	{
		m_Name = name;
		
		m_StopWatch.Start();
	}
	
	public void Stop()
	{
		m_StopWatch.Stop();
		
		UnityEngine.Debug.Log ( "Profiler Stopping [" + m_Name + "]: " + m_StopWatch.ElapsedTicks * 1000.0f / Stopwatch.Frequency + " ms" );
	}    
}
