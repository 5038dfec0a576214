/*
 * Wraps one static NLog logger behind the project's ILogger interface, with Debug, Info and Error
 * overloads that pass their arguments unchanged to the NLog method of the same name and level. The
 * plain-message, single-value and exception overloads first echo their text to
 * System.Diagnostics.Trace, so it reaches any trace listener whatever NLog is set to do with it.
 * The format-provider, params and typed-argument overloads go only to NLog. Every body runs inside
 * try/catch: a failure in tracing or in NLog is not rethrown, and a "Logger Error" line is written
 * to Trace in its place.
 */
using System;
using System.Diagnostics;
using NLog;

namespace JaldaDex
{
    public class EdiLogger : ILogger
    {
        /// <summary>
        /// Static, so every EdiLogger instance writes through this same NLog logger;
        /// GetCurrentClassLogger names it after the declaring class, and NLog's routing rules match
        /// on that name.
        /// </summary>
        private static readonly NLog.Logger logger = NLog.LogManager.GetCurrentClassLogger();
        private string package = "";
        private string category = "";


        public EdiLogger(string package, string category)
        {
            this.package = package;
            this.category = category;   
        }

        /// <summary>
        /// Returns the shared NLog logger's name, so every instance reports the same value whatever
        /// package and category it was built with.
        /// </summary>
        public string Name
        {
            get
            {
                return EdiLogger.logger.Name;
            }
        }
       

        public void DebugException(string message, Exception exception)
        {
            try
            {
                // Trace comes before NLog, so the text is already written if NLog then throws; if
                // Trace throws first, the NLog call is skipped and only the error line follows.
                Trace.WriteLine(message);
                EdiLogger.logger.DebugException(message, exception);
            }
            catch (Exception e)
            {
                // Any exception from either call ends here, so the logging call returns normally;
                // e.Message is appended to show what failed inside the logger.
                Trace.WriteLine("Logger Error " + e.Message);
            }

        }

        public void Debug<T>(T value)
        {
            try
            {
                // Trace.WriteLine receives the value as an object and writes its ToString text,
                // while NLog receives the typed value and renders it itself.
                Trace.WriteLine(value);
                EdiLogger.logger.Debug<T>(value);
            }
            catch (Exception e)
            {
                Trace.WriteLine("Logger Error " + e.Message);
            }
        }

        public void Debug<T>(IFormatProvider formatProvider, T value)
        {
            try
            {
                // The format-provider overloads skip the Trace echo and reach NLog only, which
                // uses formatProvider when it renders the value.
                EdiLogger.logger.Debug<T>(formatProvider, value);
            }
            catch (Exception e)
            {
                Trace.WriteLine("Logger Error " + e.Message);
            }
        }

        public void Debug(string message, Exception exception)
        {
            try
            {
                Trace.WriteLine(message);
                // The exception goes to NLog alongside the message so its targets can render it;
                // Trace gets only the message text.
                EdiLogger.logger.Debug(message, exception);
            }
            catch (Exception)
            {
                // This catch does not bind the exception, so the fallback line has no detail,
                // unlike the overloads that append e.Message.
                Trace.WriteLine("Logger Error");
            }
        }

        public void Debug(IFormatProvider formatProvider, string message, params object[] args)
        {
            try
            {
                // args are not formatted here; NLog substitutes them into the placeholders of
                // message, so ("{0} of {1}", 3, 10) renders as "3 of 10".
                EdiLogger.logger.Debug(formatProvider, message, args);
            }
            catch (Exception e)
            {
                Trace.WriteLine("Logger Error " + e.Message);
            }
        }

        public void Debug(string message)
        {
            try
            {
                // Single-string overloads echo to Trace, but the params overload below does not,
                // so formatted messages appear only where NLog sends them.
                Trace.WriteLine(message);
                EdiLogger.logger.Debug(message);
            }
            catch (Exception)
            {
                Trace.WriteLine("Logger Error");
            }
        }

        public void Debug(string message, params object[] args)
        {
            try
            {
                EdiLogger.logger.Debug(message, args);
            }
            catch (Exception e)
            {
                Trace.WriteLine("Logger Error " + e.Message);
            }
        }

        public void Debug<TArgument>(IFormatProvider formatProvider, string message, TArgument argument)
        {
            try
            {
                // The typed-argument overloads hand the value to NLog generically instead of
                // packing it into an object array at this layer; formatting still happens inside
                // NLog.
                EdiLogger.logger.Debug<TArgument>(formatProvider, message, argument);
            }
            catch (Exception e)
            {
                Trace.WriteLine("Logger Error " + e.Message);
            }
        }

        public void Debug<TArgument>(string message, TArgument argument)
        {
            try
            {
                EdiLogger.logger.Debug<TArgument>(message, argument);
            }
            catch (Exception e)
            {
                Trace.WriteLine("Logger Error " + e.Message);
            }
        }

        public void Debug<TArgument1, TArgument2>(IFormatProvider formatProvider, string message, TArgument1 argument1, TArgument2 argument2)
        {
            try
            {
                // Argument order is kept: argument1 fills placeholder {0} and argument2 fills {1}.
                EdiLogger.logger.Debug<TArgument1, TArgument2>(formatProvider, message, argument1, argument2);
            }
            catch (Exception e)
            {
                Trace.WriteLine("Logger Error " + e.Message);
            }
        }

        public void Debug<TArgument1, TArgument2>(string message, TArgument1 argument1, TArgument2 argument2)
        {
            try
            {
                EdiLogger.logger.Debug<TArgument1, TArgument2>(message, argument1, argument2);
            }
            catch (Exception e)
            {
                Trace.WriteLine("Logger Error " + e.Message);
            }
        }

        public void Debug<TArgument1, TArgument2, TArgument3>(IFormatProvider formatProvider, string message, TArgument1 argument1, TArgument2 argument2, TArgument3 argument3)
        {
            try
            {
                // With three arguments, argument3 fills {2}; the formatProvider applies to all
                // three.
                EdiLogger.logger.Debug<TArgument1, TArgument2, TArgument3>(formatProvider, message, argument1, argument2, argument3);
            }
            catch (Exception e)
            {
                Trace.WriteLine("Logger Error " + e.Message);
            }
        }

        public void Debug<TArgument1, TArgument2, TArgument3>(string message, TArgument1 argument1, TArgument2 argument2, TArgument3 argument3)
        {
            try
            {
                EdiLogger.logger.Debug<TArgument1, TArgument2, TArgument3>(message, argument1, argument2, argument3);
            }
            catch (Exception e)
            {
                Trace.WriteLine("Logger Error " + e.Message);
            }
        }

        public void InfoException(string message, Exception exception)
        {
            try
            {
                // Same order as DebugException: Trace first, then NLog at Info level with the
                // exception attached.
                Trace.WriteLine(message);
                EdiLogger.logger.InfoException(message, exception);
            }
            catch (Exception e)
            {
                Trace.WriteLine("Logger Error " + e.Message);
            }
        }

        public void Info<T>(T value)
        {
            try
            {
                Trace.WriteLine(value);
                // Info mirrors Debug overload for overload, differing only in the NLog level the
                // event is logged at.
                EdiLogger.logger.Info<T>(value);
            }
            catch (Exception e)
            {
                Trace.WriteLine("Logger Error " + e.Message);
            }
        }

        public void Info<T>(IFormatProvider formatProvider, T value)
        {
            try
            {
                EdiLogger.logger.Info<T>(formatProvider, value);
            }
            catch (Exception e)
            {
                Trace.WriteLine("Logger Error " + e.Message);
            }
        }

        public void Info(string message, Exception exception)
        {
            try
            {
                Trace.WriteLine(message);
                EdiLogger.logger.Info(message, exception);
            }
            catch (Exception)
            {
                // Like the Debug counterpart, this catch writes a fixed line without the exception
                // message.
                Trace.WriteLine("Logger Error");
            }
        }

        public void Info(IFormatProvider formatProvider, string message, params object[] args)
        {
            try
            {
                EdiLogger.logger.Info(formatProvider, message, args);
            }
            catch (Exception e)
            {
                Trace.WriteLine("Logger Error " + e.Message);
            }
        }

        public void Info(string message)
        {
            try
            {
                Trace.WriteLine(message);
                EdiLogger.logger.Info(message);
            }
            catch (Exception)
            {
                Trace.WriteLine("Logger Error");
            }
        }

        public void Info(string message, params object[] args)
        {
            try
            {
                // No Trace echo for the params form, so these Info messages are visible only
                // through NLog targets.
                EdiLogger.logger.Info(message, args);
            }
            catch (Exception e)
            {
                Trace.WriteLine("Logger Error " + e.Message);
            }
        }

        public void Info<TArgument>(IFormatProvider formatProvider, string message, TArgument argument)
        {
            try
            {
                EdiLogger.logger.Info<TArgument>(formatProvider, message, argument);
            }
            catch (Exception e)
            {
                Trace.WriteLine("Logger Error " + e.Message);
            }
        }

        public void Info<TArgument>(string message, TArgument argument)
        {
            try
            {
                // NLog receives the argument typed and substitutes it for {0} in message.
                EdiLogger.logger.Info<TArgument>(message, argument);
            }
            catch (Exception e)
            {
                Trace.WriteLine("Logger Error " + e.Message);
            }
        }

        public void Info<TArgument1, TArgument2>(IFormatProvider formatProvider, string message, TArgument1 argument1, TArgument2 argument2)
        {
            try
            {
                EdiLogger.logger.Info<TArgument1, TArgument2>(formatProvider, message, argument1, argument2);
            }
            catch (Exception e)
            {
                Trace.WriteLine("Logger Error " + e.Message);
            }
        }

        public void Info<TArgument1, TArgument2>(string message, TArgument1 argument1, TArgument2 argument2)
        {
            try
            {
                EdiLogger.logger.Info<TArgument1, TArgument2>(message, argument1, argument2);
            }
            catch (Exception e)
            {
                Trace.WriteLine("Logger Error " + e.Message);
            }
        }

        public void Info<TArgument1, TArgument2, TArgument3>(IFormatProvider formatProvider, string message, TArgument1 argument1, TArgument2 argument2, TArgument3 argument3)
        {
            try
            {
                EdiLogger.logger.Info<TArgument1, TArgument2, TArgument3>(formatProvider, message, argument1, argument2, argument3);
            }
            catch (Exception e)
            {
                Trace.WriteLine("Logger Error " + e.Message);
            }
        }

        public void Info<TArgument1, TArgument2, TArgument3>(string message, TArgument1 argument1, TArgument2 argument2, TArgument3 argument3)
        {
            try
            {
                EdiLogger.logger.Info<TArgument1, TArgument2, TArgument3>(message, argument1, argument2, argument3);
            }
            catch (Exception e)
            {
                Trace.WriteLine("Logger Error " + e.Message);
            }
        }

        public void ErrorException(string message, Exception exception)
        {
            try
            {
                Trace.WriteLine(message);
                // Error-level exception logging follows the same Trace-then-NLog order as the
                // Debug and Info forms.
                EdiLogger.logger.ErrorException(message, exception);
            }
            catch (Exception e)
            {
                Trace.WriteLine("Logger Error " + e.Message);
            }
        }

        public void Error<T>(T value)
        {
            try
            {
                Trace.WriteLine(value);
                // The value is echoed to Trace before it reaches NLog, as in Debug<T> and Info<T>.
                EdiLogger.logger.Error<T>(value);
            }
            catch (Exception e)
            {
                Trace.WriteLine("Logger Error " + e.Message);
            }
        }

        public void Error<T>(IFormatProvider formatProvider, T value)
        {
            try
            {
                EdiLogger.logger.Error<T>(formatProvider, value);
            }
            catch (Exception e)
            {
                Trace.WriteLine("Logger Error " + e.Message);
            }
        }

        public void Error(string message, Exception exception)
        {
            try
            {
                Trace.WriteLine(message);
                // The exception object goes only to NLog; Trace shows just the message.
                EdiLogger.logger.Error(message, exception);
            }
            catch (Exception)
            {
                Trace.WriteLine("Logger Error");
            }
        }

        public void Error(IFormatProvider formatProvider, string message, params object[] args)
        {
            try
            {
                EdiLogger.logger.Error(formatProvider, message, args);
            }
            catch (Exception e)
            {
                Trace.WriteLine("Logger Error " + e.Message);
            }
        }

        public void Error(string message)
        {
            try
            {
                Trace.WriteLine(message);
                EdiLogger.logger.Error(message);
            }
            catch (Exception)
            {
                // Failures are swallowed here too, so an Error call never throws out of the logger
                // because of tracing or NLog.
                Trace.WriteLine("Logger Error");
            }
        }

        public void Error(string message, params object[] args)
        {
            try
            {
                // Formatting of args into message is left to NLog; nothing is written to Trace on
                // success.
                EdiLogger.logger.Error(message, args);
            }
            catch (Exception e)
            {
                Trace.WriteLine("Logger Error " + e.Message);
            }
        }

        public void Error<TArgument>(IFormatProvider formatProvider, string message, TArgument argument)
        {
            try
            {
                EdiLogger.logger.Error<TArgument>(formatProvider, message, argument);
            }
            catch (Exception e)
            {
                Trace.WriteLine("Logger Error " + e.Message);
            }
        }

        public void Error<TArgument>(string message, TArgument argument)
        {
            try
            {
                // Argument passed typed to NLog, which formats it into the {0} placeholder.
                EdiLogger.logger.Error<TArgument>(message, argument);
            }
            catch (Exception e)
            {
                Trace.WriteLine("Logger Error " + e.Message);
            }
        }

        public void Error<TArgument1, TArgument2>(IFormatProvider formatProvider, string message, TArgument1 argument1, TArgument2 argument2)
        {
            try
            {
                EdiLogger.logger.Error<TArgument1, TArgument2>(formatProvider, message, argument1, argument2);
            }
            catch (Exception e)
            {
                Trace.WriteLine("Logger Error " + e.Message);
            }
        }

        public void Error<TArgument1, TArgument2>(string message, TArgument1 argument1, TArgument2 argument2)
        {
            try
            {
                // argument1 and argument2 fill {0} and {1} in that order.
                EdiLogger.logger.Error<TArgument1, TArgument2>(message, argument1, argument2);
            }
            catch (Exception e)
            {
                Trace.WriteLine("Logger Error " + e.Message);
            }
        }

        public void Error<TArgument1, TArgument2, TArgument3>(IFormatProvider formatProvider, string message, TArgument1 argument1, TArgument2 argument2, TArgument3 argument3)
        {
            try
            {
                EdiLogger.logger.Error<TArgument1, TArgument2, TArgument3>(formatProvider, message, argument1, argument2, argument3);
            }
            catch (Exception e)
            {
                Trace.WriteLine("Logger Error " + e.Message);
            }
        }

        public void Error<TArgument1, TArgument2, TArgument3>(string message, TArgument1 argument1, TArgument2 argument2, TArgument3 argument3)
        {
            try
            {
                // The last overload; like every method here it catches all exceptions and reports
                // them with a "Logger Error" trace line.
                EdiLogger.logger.Error<TArgument1, TArgument2, TArgument3>(message, argument1, argument2, argument3);
            }
            catch (Exception e)
            {
                Trace.WriteLine("Logger Error " + e.Message);
            }
        }
    }
}
