/*
 * Works out once which certificate modes the current platform supports, then lets callers check a
 * mode or require it. The static constructor fills the list, IsSupported looks a mode up, and
 * Validate throws when the lookup fails.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.InteropServices;

namespace Seldavex.PowerTools.Configuration
{
	public static class CertificateModeExtensions
	{
		private static readonly IReadOnlyList<CertificateMode> _supported;

		static CertificateModeExtensions()
		{
			_supported = new List<CertificateMode>();

			var supported = new List<CertificateMode>();

			foreach (CertificateMode mode in EnumUtil.GetAll<CertificateMode>())
			{
				// StoreThumbprint is left out on any OS other than Windows, so there IsSupported
				// returns false for it and Validate throws.
				if (mode == CertificateMode.StoreThumbprint && !RuntimeInformation.IsOSPlatform(OSPlatform.Windows))
				{
					continue;
				}

				supported.Add(mode);
			}

			_supported = supported;
		}

		public static bool IsSupported(this CertificateMode mode)
		{
			return _supported.Contains(mode);
		}

		public static void Validate(this CertificateMode mode)
		{
			if (!mode.IsSupported())
			{
				throw new NotSupportedException($"{nameof(CertificateMode)}.{mode} is not supported.");
			}
		}
	}
}
