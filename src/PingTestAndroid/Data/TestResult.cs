using Newtonsoft.Json;
using PingTestAndroid.Utils;
using System;
using System.Collections.Generic;
using System.Linq;

namespace PingTestAndroid.Data
{
    public class TestResult
    {
        float _high;
        float _low;
        float _median;
        float _average;
        float _failures;
        float _packetLoss;
        float _jitter;

        public float High { get => _high; }
        public float Low { get => _low; }
        public float Median { get => _median; }
        public float Average { get => _average; }
        public float Failures { get => _failures; }
        public float PacketLoss { get => _packetLoss; }
        public float Jitter { get => _jitter; }

        string _jsonData = "";

        public TestResult(List<float[]> barDataEntries, float yMax, float yMin)
        {
            CalculateResult(barDataEntries, yMax, yMin);
        }

        public string GetChartDataSerialized()
        {
            return _jsonData;
        }

        void CalculateResult(List<float[]> barDataEntries, float yMax, float yMin)
        {
            //Serializes and saves the entire array of chart data
            _jsonData = JsonConvert.SerializeObject(barDataEntries);

            ParseEntryData(barDataEntries, out List<float> latencies, out List<float> differences, out int fails);

            //Round Trip Time Data
            _high = yMax;
            _low = yMin;
            _median = latencies.Count > 1 ? latencies.Median() : -1; //returns -1 for no data available
            _average = latencies.Count > 1 ? AlgorithmExtensions.Average(latencies) : -1; //returns -1 for no data available

            //Failed Requests Data
            _failures = fails;
            _packetLoss = (float)fails / barDataEntries.Count * 100;

            //Jitter Data
            _jitter = differences.Count > 0 ? AlgorithmExtensions.Average(differences) : -1; //returns -1 for no data available
        }

        //Parses entry data for calculations
        void ParseEntryData(List<float[]> entries, out List<float> latencies, out List<float> differences, out int fails)
        {
            latencies = new List<float>();
            differences = new List<float>();
            fails = 0;
            for (int i = 0; i < entries.Count; i++)
            {
                var latency = entries[i][1];

                //Case: Ping Failed, No Response
                if (latency == -1)
                {
                    fails++;
                    continue;
                }

                //Case: Valid Response
                latencies.Add(latency);

                //Case: End of the List
                if (i >= entries.Count - 1)
                    continue;

                var nextLatency = entries[i + 1][1];

                //Case: Next Signal had no response
                if (nextLatency == -1)
                    continue;

                differences.Add(Math.Abs(latency - nextLatency));
            }
        }
    }
}
