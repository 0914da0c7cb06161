/*
 * Routes log calls through three swappable static delegates, so a level can silence them and an
 * optional file sink can be chained on. Setting Level rebuilds all three delegates from scratch
 * and drops any WriteLog handlers. WriteLogFile therefore has to be set to true again after each
 * Level change. The static constructor runs both setters once, giving level 3 with no file output.
 */
using UnityEngine;

public class Logger
{
    public delegate void Output( object arg );

    /// <summary>
    /// Level 3 passes everything to Unity's console, 2 drops plain logs, 1 keeps only errors and 0
    /// silences all three.
    /// </summary>
    private static int  _level        = 3;  //ErrorWarning&Log -> Error&Warning -> Error -> None
    private static bool _writeLogFile = false;

    /// <summary>
    /// These are the initial targets; the static constructor reassigns them through the Level
    /// setter before any static member is used.
    /// </summary>
    public static Logger.Output Log		    = new Logger.Output( Debug.Log );
    public static Logger.Output LogWarning	= new Logger.Output( Debug.LogWarning );
    public static Logger.Output LogError	= new Logger.Output( Debug.LogError );

    static Logger() {
        Level = 3;
        WriteLogFile = false;
    }

    public static int Level
    {
        get
        {
            return _level;
        }

        set
        {
            _level = value;

            switch (_level) {
                case 0:
                    Log				= new Logger.Output( DoNothing );
                    LogWarning		= new Logger.Output( DoNothing );
                    LogError		= new Logger.Output( DoNothing );
                    break;
                case 1:
                    Log				= new Logger.Output( DoNothing );
                    LogWarning		= new Logger.Output( DoNothing );
                    LogError		= new Logger.Output( Debug.LogError );
                    break;
                case 2:
                    Log				= new Logger.Output( DoNothing );
                    LogWarning		= new Logger.Output( Debug.LogWarning );
                    LogError		= new Logger.Output( Debug.LogError );
                    break;
                case 3:
                    Log				= new Logger.Output( Debug.Log );
                    LogWarning		= new Logger.Output( Debug.LogWarning );
                    LogError		= new Logger.Output( Debug.LogError );
                    break;
                // An out-of-range value is still stored in _level, but the delegates keep whatever
                // they pointed at before.
                default:
                    Debug.LogError( "undefined Log level." );
                    break;
            }
        }
    }

    public static bool WriteLogFile
    {
        get
        {
            return _writeLogFile;
        }

        set
        {
            _writeLogFile = value;

            // Each file handler is removed and then added, so setting true twice leaves one copy
            // in each chain instead of writing every message twice. Which chains get a handler
            // follows Level, matching the delegates that level left live.
            if( _writeLogFile ) {
                switch( Level ) {
                    case 3:
                        Log         -= new Logger.Output( WriteLog.Log );
                        Log         += new Logger.Output( WriteLog.Log );
                        LogWarning	-= new Logger.Output( WriteLog.LogWarning );
                        LogWarning	+= new Logger.Output( WriteLog.LogWarning );
                        LogError	-= new Logger.Output( WriteLog.LogError );
                        LogError	+= new Logger.Output( WriteLog.LogError );

                        break;
                    case 2:
                        LogWarning	-= new Logger.Output( WriteLog.LogWarning );
                        LogWarning	+= new Logger.Output( WriteLog.LogWarning );
                        LogError	-= new Logger.Output( WriteLog.LogError );
                        LogError	+= new Logger.Output( WriteLog.LogError );

                        break;
                    case 1:
                        LogError	-= new Logger.Output( WriteLog.LogError );
                        LogError	+= new Logger.Output( WriteLog.LogError );

                        break;
                    case 0:
                        #region nothing to do
                        #endregion

                        break;
                    default:
                        #region nothing to do
                        Debug.LogError( "undefined Log level." );
                        #endregion

                        break;
                }
            }
        }
    }

    /// <summary>
    /// Stands in for a silenced channel, so callers can invoke Log without a null check.
    /// </summary>
    private static void DoNothing( object arg ) {
    }
}
