/*
 * Wraps an environment model in a get-only property that is assigned once by the constructor.
 */
using System;
using PrideFen.Core.Models;

namespace PrideFen.Core.UseCases.Environment.Model
{
	public class EnvironmentResponse
	{
		public Models.Environment Env { get; }

		public EnvironmentResponse (Models.Environment pEnviroment)
        {
			Env = pEnviroment;
        }
    }
}
