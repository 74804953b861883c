/*
 * Runs a user strategy through a Python backtest engine via pythonnet. StartBacktest writes the
 * strategy source to a temporary .py file, creates the Python wrapper on first use under the GIL,
 * builds a nested settings dict, passes it to the wrapper's init and keeps the string result. Any
 * exception is turned into a system_exit error message pushed to the context. StopBacktest stops
 * the same wrapper and logs the saved init result, so it does nothing until a start has created
 * the wrapper.
 */
using Python.Runtime;
using System;
using System.IO;
using System.Text;
using System.Threading.Tasks;

namespace QUABERIX.Engine.BackTesting.IQEngine
{
    public class IQERunner
    {
        private IQEContext _context;
        /// <summary>
        /// Shared by StartBacktest and StopEngine; stays null until the first start and is reused
        /// by every later start.
        /// </summary>
        private dynamic _algorithmWrapper;
        /// <summary>
        /// String form of the last init result, logged by StopEngine after stopping.
        /// </summary>
        private string _initResult;

        public string FilePath { get; private set; }
        public IQERunner(IQEContext context)
        {
            _context = context;
        }


        public async void StartBacktest(StrategyInfo strategyInfo)
        {
            try
            {
                await Task.Run(() =>
                {
                    string tempFile = Path.GetTempFileName();
                    // GetTempFileName creates the file on disk, so it is renamed rather than
                    // abandoned, giving a path ending in .py that also feeds the raw-data-folder
                    // setting.
                    FilePath = tempFile + ".py";
                    File.Move(tempFile, FilePath);
                    File.WriteAllText(FilePath, strategyInfo.StrategyContent, Encoding.UTF8);

                    // Every Python call below needs the GIL, which is held for the whole setup and
                    // init.
                    using (Py.GIL())
                    {
                        // Only the first call builds the wrapper; later calls keep the existing
                        // one and its context.
                        if (_algorithmWrapper == null)
                        {
                            dynamic algorithmImports = Py.Import("AlgorithmImports");
                            dynamic algorithm = algorithmImports.Algorithm.create(_context);
                            dynamic AlgorithmPythonWrapper = Py.Import("AlgorithmPythonWrapper");

                            _algorithmWrapper = AlgorithmPythonWrapper.QUABERIXAlgorithmWrapper();
                            _algorithmWrapper.setup(Py.kw("mode", 1), Py.kw("context", algorithm.instance));
                        }

                        dynamic settings = new PyDict();
                        settings["general"] = new PyDict();
                        settings["general"]["environment"] = PyObject.None;
                        settings["general"]["mode"] = new PyString("backtesting");
                        // Start and end dates become MMddyyHHmmss strings; for example, 2 Mar 2021
                        // 14:05:09 gives "030221140509".
                        settings["general"]["id"] = new PyString(strategyInfo.StartDate.ToString("MMddyyHHmmss"));
                        settings["general"]["project-id"] = new PyString(strategyInfo.EndDate.ToString("MMddyyHHmmss"));
                        // Minute and Second set the same handler, Tick sets "Tick" for two keys,
                        // and any other frequency leaves result-handler unset.
                        if (strategyInfo.Frequency == "Minute")
                        {
                            settings["general"]["result-handler"] = new PyString("AlgResultHandler`System.Collections.Generic.Dictionary`2[System.String,System.Object]");
                        }
                        else if (strategyInfo.Frequency == "Second")
                        {
                            settings["general"]["result-handler"] = new PyString("AlgResultHandler`System.Collections.Generic.Dictionary`2[System.String,System.Object]");
                        }
                        else if (strategyInfo.Frequency == "Tick")
                        {
                            settings["general"]["result-handler"] = new PyString("Tick");
                            settings["general"]["enable-automatic-indicator-warm-up"] = new PyString("Tick");
                        }

                        settings["general"]["cash"] = new PyDict();
                        // The same start balance is given under both currency keys.
                        settings["general"]["cash"]["USD"] = new PyInt(strategyInfo.StartBalance);
                        settings["general"]["cash"]["CNY"] = new PyInt(strategyInfo.StartBalance);
                        settings["general"]["raw-data-folder"] = new PyString(FilePath);
                        settings["tasks"] = new PyDict();
                        settings["tasks"]["dataFolder"] = new PyString(Path.Combine(PythonEngine.PythonHome, @"CSharpProject/QUABERIX.Engine.BackTesting.IQEngine/lean/Data"));
                        settings["parameters"] = new PyDict();
                        settings["main"] = new PyDict();
                        settings["main"]["EnableProfiler"] = strategyInfo.EnableProfiler.ToPython();
                        settings["main"]["EnableDebug"] = strategyInfo.EnableDebug.ToPython();


                        _initResult = _algorithmWrapper.init(Py.kw("settings", settings)).ToString();
                        // The delete runs only after init returns, so a throwing init leaves the
                        // file in place.
                        File.Delete(FilePath);

                    }
                });
            }
            catch (Exception e)
            {
                // Reached after the awaited task fails; the GIL is taken again because the message
                // is built from Python objects.
                using (Py.GIL())
                {
                    dynamic exit = new PyDict();
                    exit["type"] = new PyString("system_exit");
                    exit["datetime"] = new PyString(DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss.ffffff"));
                    exit["state"] = new PyString("error");
                    exit["data"] = new PyDict();
                    exit["data"]["exception"] = new PyString(e.Message);
                    // The context receives a one-element list holding the error dict.
                    _context.PushMessage(new PyList(new PyObject[] { exit }));
                }
            }

        }

        public async void StopBacktest()
        {
            await Task.Run(() => { StopEngine(); }
            );
        }
        private void StopEngine()
        {
            using (Py.GIL())
            {
                // Without a prior start there is no wrapper, and stopping does nothing.
                if (_algorithmWrapper != null)
                {
                    _algorithmWrapper.stop();
                    _algorithmWrapper.log(_initResult);
                }

            }
        }
    }
}
