/*
 * Implements Java's AlgorithmParameterSpec interface as a holder for one boolean that
 * isEncryptedIv reports; nothing in this class changes it after construction.
 */
namespace mitevel.merchant.crypto {
	using System;
	using System.Runtime.CompilerServices;
	using global::IKVM.Attributes;
	using global::IKVM.Runtime;

	using java.lang;
	using java.security.spec;

	[global::IKVM.Attributes.ImplementsAttribute(new string[] {
		"java.security.spec.AlgorithmParameterSpec"})]
	public class InlineIvParameterSpec : java.lang.Object, java.security.spec.AlgorithmParameterSpec {
		[MethodImpl(MethodImplOptions.NoInlining)]
		[LineNumberTable(new byte[] { 159, 160, 104, 103 })]
		public InlineIvParameterSpec() {
			// Gives the same result as calling the boolean constructor with false.
			this.encrypted = false;
		}

		public virtual bool isEncryptedIv() {
			return this.encrypted;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		[LineNumberTable(new byte[] { 159, 137, 163, 104, 103 })]
		public InlineIvParameterSpec(bool encrypted) {
			this.encrypted = encrypted;
		}

		// Written only by the constructors and read only by isEncryptedIv.
		private bool encrypted;
		public const string ident = "$Id: InlineIvParameterSpec.java,v 1.5 1998/10/28 23:20:47 devuser Exp $";
	}
}
